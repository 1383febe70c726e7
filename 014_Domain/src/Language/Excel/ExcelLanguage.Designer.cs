using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.Excel
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class ExcelLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public ExcelLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.Excel.ExcelLanguage", typeof(ExcelLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string LineIndex { get { return ResourceManager.GetString("LineIndex", resourceCulture); } }
        public string ForceType { get { return ResourceManager.GetString("ForceType", resourceCulture); } }
        public string StartPointLine { get { return ResourceManager.GetString("StartPointLine", resourceCulture); } }
        public string DirectionLine { get { return ResourceManager.GetString("DirectionLine", resourceCulture); } }
        public string HoleNumber { get { return ResourceManager.GetString("HoleNumber", resourceCulture); } }
        public string SpecialHoles { get { return ResourceManager.GetString("SpecialHoles", resourceCulture); } }
        public string RectangularHoles { get { return ResourceManager.GetString("RectangularHoles", resourceCulture); } }
        public string CircularHoles { get { return ResourceManager.GetString("CircularHoles", resourceCulture); } }
        public string UtilizationEdgeConnection { get { return ResourceManager.GetString("UtilizationEdgeConnection", resourceCulture); } }
        public string DesignValueEdgeConnection { get { return ResourceManager.GetString("DesignValueEdgeConnection", resourceCulture); } }
    }
}
