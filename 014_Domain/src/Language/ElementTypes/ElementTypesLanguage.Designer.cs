using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.ElementTypes
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class ElementTypesLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public ElementTypesLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.ElementTypes.ElementTypesLanguage", typeof(ElementTypesLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string Walls { get { return ResourceManager.GetString("Walls", resourceCulture); } }
        public string Plates { get { return ResourceManager.GetString("Plates", resourceCulture); } }
        public string Columns { get { return ResourceManager.GetString("Columns", resourceCulture); } }
        public string Beams { get { return ResourceManager.GetString("Beams", resourceCulture); } }
        public string Trusses { get { return ResourceManager.GetString("Trusses", resourceCulture); } }
        public string Unknown { get { return ResourceManager.GetString("Unknown", resourceCulture); } }
        public string Hollowcores { get { return ResourceManager.GetString("Hollowcores", resourceCulture); } }
        public string Covers { get { return ResourceManager.GetString("Covers", resourceCulture); } }
        public string ProfiledPlate { get { return ResourceManager.GetString("ProfiledPlate", resourceCulture); } }
        public string FictitiousBar { get { return ResourceManager.GetString("FictitiousBar", resourceCulture); } }
        public string FictitiousShell { get { return ResourceManager.GetString("FictitiousShell", resourceCulture); } }
        public string ElementType { get { return ResourceManager.GetString("ElementType", resourceCulture); } }
        public string ElementTypes { get { return ResourceManager.GetString("ElementTypes", resourceCulture); } }
        public string Elements { get { return ResourceManager.GetString("Elements", resourceCulture); } }
        public string Anchorages { get { return ResourceManager.GetString("Anchorages", resourceCulture); } }
        public string IntersectingBars { get { return ResourceManager.GetString("IntersectingBars", resourceCulture); } }
        public string Element { get { return ResourceManager.GetString("Element", resourceCulture); } }
        public string ProfiledPlates { get { return ResourceManager.GetString("ProfiledPlates", resourceCulture); } }
        public string FictitiousBars { get { return ResourceManager.GetString("FictitiousBars", resourceCulture); } }
        public string FictitiousShells { get { return ResourceManager.GetString("FictitiousShells", resourceCulture); } }
        public string ShellElements { get { return ResourceManager.GetString("ShellElements", resourceCulture); } }
        public string Shell { get { return ResourceManager.GetString("Shell", resourceCulture); } }
        public string Cover { get { return ResourceManager.GetString("Cover", resourceCulture); } }
    }
}
