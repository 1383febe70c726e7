using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.DesignErrors
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class DesignErrorsLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public DesignErrorsLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.DesignErrors.DesignErrorsLanguage", typeof(DesignErrorsLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string BarIntersectingEdgeConnection { get { return ResourceManager.GetString("BarIntersectingEdgeConnection", resourceCulture); } }
        public string BarIntersectingEdgeConnectionErrorTitle { get { return ResourceManager.GetString("BarIntersectingEdgeConnectionErrorTitle", resourceCulture); } }
        public string EdgeConnectionEquilibriumIssueTitle { get { return ResourceManager.GetString("EdgeConnectionEquilibriumIssueTitle", resourceCulture); } }
        public string EdgeConnectionEquilibriumIssue { get { return ResourceManager.GetString("EdgeConnectionEquilibriumIssue", resourceCulture); } }
        public string ErrorReadingStruXML { get { return ResourceManager.GetString("ErrorReadingStruXML", resourceCulture); } }
    }
}
