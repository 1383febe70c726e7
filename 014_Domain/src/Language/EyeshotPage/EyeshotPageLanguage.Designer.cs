using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.EyeshotPage
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class EyeshotPageLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public EyeshotPageLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.EyeshotPage.EyeshotPageLanguage", typeof(EyeshotPageLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string Storeys { get { return ResourceManager.GetString("Storeys", resourceCulture); } }
        public string Gridlines { get { return ResourceManager.GetString("Gridlines", resourceCulture); } }
        public string Tags { get { return ResourceManager.GetString("Tags", resourceCulture); } }
        public string Drawinggrid { get { return ResourceManager.GetString("Drawinggrid", resourceCulture); } }
        public string Visualstyle { get { return ResourceManager.GetString("Visualstyle", resourceCulture); } }
        public string Transparency { get { return ResourceManager.GetString("Transparency", resourceCulture); } }
        public string Hide { get { return ResourceManager.GetString("Hide", resourceCulture); } }
        public string UnHide { get { return ResourceManager.GetString("UnHide", resourceCulture); } }
        public string UnHideAll { get { return ResourceManager.GetString("UnHideAll", resourceCulture); } }
        public string ToggleHidden { get { return ResourceManager.GetString("ToggleHidden", resourceCulture); } }
        public string Isolate { get { return ResourceManager.GetString("Isolate", resourceCulture); } }
        public string ShowHide { get { return ResourceManager.GetString("ShowHide", resourceCulture); } }
        public string SelectByType { get { return ResourceManager.GetString("SelectByType", resourceCulture); } }
        public string Selection { get { return ResourceManager.GetString("Selection", resourceCulture); } }
        public string Visibility { get { return ResourceManager.GetString("Visibility", resourceCulture); } }
        public string MissingProjectName { get { return ResourceManager.GetString("MissingProjectName", resourceCulture); } }
        public string SelectPlane { get { return ResourceManager.GetString("SelectPlane", resourceCulture); } }
        public string IsolateAxis { get { return ResourceManager.GetString("IsolateAxis", resourceCulture); } }
        public string SearchForElemenets { get { return ResourceManager.GetString("SearchForElemenets", resourceCulture); } }
        public string ExportExcel { get { return ResourceManager.GetString("ExportExcel", resourceCulture); } }
        public string ErrorCreatingFileTitle { get { return ResourceManager.GetString("ErrorCreatingFileTitle", resourceCulture); } }
        public string ErrorCreatingFile { get { return ResourceManager.GetString("ErrorCreatingFile", resourceCulture); } }
        public string ExportShellEdgeConnection { get { return ResourceManager.GetString("ExportShellEdgeConnection", resourceCulture); } }
        public string PrintShellDesignReport { get { return ResourceManager.GetString("PrintShellDesignReport", resourceCulture); } }
        public string SelectStabilizingElements { get { return ResourceManager.GetString("SelectStabilizingElements", resourceCulture); } }
        public string PrintPlanes { get { return ResourceManager.GetString("PrintPlanes", resourceCulture); } }
        public string PrintElementReport { get { return ResourceManager.GetString("PrintElementReport", resourceCulture); } }
        public string ExportStruXML { get { return ResourceManager.GetString("ExportStruXML", resourceCulture); } }
        public string SetCoverAlignmentCenter { get { return ResourceManager.GetString("SetCoverAlignmentCenter", resourceCulture); } }
        public string SetCoverAlignmentTop { get { return ResourceManager.GetString("SetCoverAlignmentTop", resourceCulture); } }
        public string SetCoverAlignmentBottom { get { return ResourceManager.GetString("SetCoverAlignmentBottom", resourceCulture); } }
        public string ShowCoverThickness { get { return ResourceManager.GetString("ShowCoverThickness", resourceCulture); } }
        public string ShowUtilization { get { return ResourceManager.GetString("ShowUtilization", resourceCulture); } }
        public string LargeCoverError1 { get { return ResourceManager.GetString("LargeCoverError1", resourceCulture); } }
        public string LargeCoverError2 { get { return ResourceManager.GetString("LargeCoverError2", resourceCulture); } }
        public string ConcreteCompression { get { return ResourceManager.GetString("ConcreteCompression", resourceCulture); } }
        public string ConcreteTension { get { return ResourceManager.GetString("ConcreteTension", resourceCulture); } }
        public string ConcreteShear { get { return ResourceManager.GetString("ConcreteShear", resourceCulture); } }
        public string ConcreteDetach { get { return ResourceManager.GetString("ConcreteDetach", resourceCulture); } }
        public string AnchorageTension { get { return ResourceManager.GetString("AnchorageTension", resourceCulture); } }
        public string AnchorageCompression { get { return ResourceManager.GetString("AnchorageCompression", resourceCulture); } }
        public string TreeBrowserHeader { get { return ResourceManager.GetString("TreeBrowserHeader", resourceCulture); } }
        public string LoadingData { get { return ResourceManager.GetString("LoadingData", resourceCulture); } }
        public string ProcessingData { get { return ResourceManager.GetString("ProcessingData", resourceCulture); } }
        public string ErrorGenerating3DConstruction { get { return ResourceManager.GetString("ErrorGenerating3DConstruction", resourceCulture); } }
        public string Elevation { get { return ResourceManager.GetString("Elevation", resourceCulture); } }
        public string Creating { get { return ResourceManager.GetString("Creating", resourceCulture); } }
        public string Materials { get { return ResourceManager.GetString("Materials", resourceCulture); } }
        public string Element { get { return ResourceManager.GetString("Element", resourceCulture); } }
        public string ElevationStruXML { get { return ResourceManager.GetString("ElevationStruXML", resourceCulture); } }
        public string Custom { get { return ResourceManager.GetString("Custom", resourceCulture); } }
        public string Gradient { get { return ResourceManager.GetString("Gradient", resourceCulture); } }
        public string CustomStruXML { get { return ResourceManager.GetString("CustomStruXML", resourceCulture); } }
        public string Floor { get { return ResourceManager.GetString("Floor", resourceCulture); } }
        public string NodeSelectedElements { get { return ResourceManager.GetString("NodeSelectedElements", resourceCulture); } }
        public string ExpandAll { get { return ResourceManager.GetString("ExpandAll", resourceCulture); } }
        public string CollapseAll { get { return ResourceManager.GetString("CollapseAll", resourceCulture); } }
        public string AntiAliasing { get { return ResourceManager.GetString("AntiAliasing", resourceCulture); } }
        public string AntiAliasingTooltip { get { return ResourceManager.GetString("AntiAliasingTooltip", resourceCulture); } }
    }
}
