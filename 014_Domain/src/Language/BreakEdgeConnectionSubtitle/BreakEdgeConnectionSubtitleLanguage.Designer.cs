using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.BreakEdgeConnectionSubtitle
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class BreakEdgeConnectionSubtitleLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public BreakEdgeConnectionSubtitleLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.BreakEdgeConnectionSubtitle.BreakEdgeConnectionSubtitleLanguage", typeof(BreakEdgeConnectionSubtitleLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string Break { get { return ResourceManager.GetString("Break", resourceCulture); } }
        public string RightClickEdgeConnection { get { return ResourceManager.GetString("RightClickEdgeConnection", resourceCulture); } }
        public string Shift { get { return ResourceManager.GetString("Shift", resourceCulture); } }
        public string Twice { get { return ResourceManager.GetString("Twice", resourceCulture); } }
        public string Repeat { get { return ResourceManager.GetString("Repeat", resourceCulture); } }
        public string Properties { get { return ResourceManager.GetString("Properties", resourceCulture); } }
        public string RightClick { get { return ResourceManager.GetString("RightClick", resourceCulture); } }
        public string ChangeEdgeConnection { get { return ResourceManager.GetString("ChangeEdgeConnection", resourceCulture); } }
        public string PlasticLimit { get { return ResourceManager.GetString("PlasticLimit", resourceCulture); } }
        public string Limit { get { return ResourceManager.GetString("Limit", resourceCulture); } }
        public string Title { get { return ResourceManager.GetString("Title", resourceCulture); } }
    }
}
