using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.EquilibriumPdf
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class EquilibriumPdfLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public EquilibriumPdfLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.EquilibriumPdf.EquilibriumPdfLanguage", typeof(EquilibriumPdfLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string EquilibriumCheck { get { return ResourceManager.GetString("EquilibriumCheck", resourceCulture); } }
        public string AssignedTo { get { return ResourceManager.GetString("AssignedTo", resourceCulture); } }
        public string SumForces { get { return ResourceManager.GetString("SumForces", resourceCulture); } }
        public string ErrorInPercentage { get { return ResourceManager.GetString("ErrorInPercentage", resourceCulture); } }
    }
}
