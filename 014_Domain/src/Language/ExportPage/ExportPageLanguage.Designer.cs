using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.ExportPage
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class ExportPageLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public ExportPageLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.ExportPage.ExportPageLanguage", typeof(ExportPageLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string VerticalShellsEdgeConnectionsResult { get { return ResourceManager.GetString("VerticalShellsEdgeConnectionsResult", resourceCulture); } }
        public string Format { get { return ResourceManager.GetString("Format", resourceCulture); } }
        public string AssignLoadsStruXMLToolTip { get { return ResourceManager.GetString("AssignLoadsStruXMLToolTip", resourceCulture); } }
        public string AssignLoadsStruXML { get { return ResourceManager.GetString("AssignLoadsStruXML", resourceCulture); } }
        public string LockedFormat { get { return ResourceManager.GetString("LockedFormat", resourceCulture); } }
        public string EquilibriumErrorAfterAdjustment { get { return ResourceManager.GetString("EquilibriumErrorAfterAdjustment", resourceCulture); } }
        public string ExportElevation { get { return ResourceManager.GetString("ExportElevation", resourceCulture); } }
        public string OtherShellsEdgeConnectionsResult { get { return ResourceManager.GetString("OtherShellsEdgeConnectionsResult", resourceCulture); } }
        public string ExportNonVerticalPlanes { get { return ResourceManager.GetString("ExportNonVerticalPlanes", resourceCulture); } }
        public string PointSupport { get { return ResourceManager.GetString("PointSupport", resourceCulture); } }
        public string LineSupport { get { return ResourceManager.GetString("LineSupport", resourceCulture); } }
        public string SurfaceSupport { get { return ResourceManager.GetString("SurfaceSupport", resourceCulture); } }
        public string SimplifiedMaterialModel { get { return ResourceManager.GetString("SimplifiedMaterialModel", resourceCulture); } }
    }
}
