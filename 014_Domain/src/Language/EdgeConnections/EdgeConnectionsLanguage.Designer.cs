using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Domain.Language.EdgeConnections
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class EdgeConnectionsLanguage
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public EdgeConnectionsLanguage()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Domain.Language.EdgeConnections.EdgeConnectionsLanguage", typeof(EdgeConnectionsLanguage).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public string Vertical { get { return ResourceManager.GetString("Vertical", resourceCulture); } }
        public string VerticalJoint { get { return ResourceManager.GetString("VerticalJoint", resourceCulture); } }
        public string OtherJoint { get { return ResourceManager.GetString("OtherJoint", resourceCulture); } }
        public string JointType { get { return ResourceManager.GetString("JointType", resourceCulture); } }
        public string Forces { get { return ResourceManager.GetString("Forces", resourceCulture); } }
        public string Motion { get { return ResourceManager.GetString("Motion", resourceCulture); } }
        public string Rotation { get { return ResourceManager.GetString("Rotation", resourceCulture); } }
        public string DetachLocal { get { return ResourceManager.GetString("DetachLocal", resourceCulture); } }
        public string CompressionX { get { return ResourceManager.GetString("CompressionX", resourceCulture); } }
        public string None { get { return ResourceManager.GetString("None", resourceCulture); } }
        public string TensionX { get { return ResourceManager.GetString("TensionX", resourceCulture); } }
        public string CompressionY { get { return ResourceManager.GetString("CompressionY", resourceCulture); } }
        public string TensionY { get { return ResourceManager.GetString("TensionY", resourceCulture); } }
        public string CompressionZ { get { return ResourceManager.GetString("CompressionZ", resourceCulture); } }
        public string TensionZ { get { return ResourceManager.GetString("TensionZ", resourceCulture); } }
        public string EdgeConnectionTypes { get { return ResourceManager.GetString("EdgeConnectionTypes", resourceCulture); } }
        public string ElementsWithEdgeConnection { get { return ResourceManager.GetString("ElementsWithEdgeConnection", resourceCulture); } }
        public string Overall { get { return ResourceManager.GetString("Overall", resourceCulture); } }
        public string OuterGeometry { get { return ResourceManager.GetString("OuterGeometry", resourceCulture); } }
        public string Hole { get { return ResourceManager.GetString("Hole", resourceCulture); } }
        public string StartPoint { get { return ResourceManager.GetString("StartPoint", resourceCulture); } }
        public string DoubleClickToChangeEdgeConnectionOuterGeometry { get { return ResourceManager.GetString("DoubleClickToChangeEdgeConnectionOuterGeometry", resourceCulture); } }
        public string DoubleClickToChangeEdgeConnection { get { return ResourceManager.GetString("DoubleClickToChangeEdgeConnection", resourceCulture); } }
        public string NumberOfEdgeConnection { get { return ResourceManager.GetString("NumberOfEdgeConnection", resourceCulture); } }
        public string ChangeEdgeConnection { get { return ResourceManager.GetString("ChangeEdgeConnection", resourceCulture); } }
        public string ChangeEdgeConnectionsAlongBorder { get { return ResourceManager.GetString("ChangeEdgeConnectionsAlongBorder", resourceCulture); } }
        public string NewEdgeConnectionName { get { return ResourceManager.GetString("NewEdgeConnectionName", resourceCulture); } }
        public string DeleteDialogEdgeConnectionTitle { get { return ResourceManager.GetString("DeleteDialogEdgeConnectionTitle", resourceCulture); } }
        public string DeleteDialogEdgeConnectionMessagePart1 { get { return ResourceManager.GetString("DeleteDialogEdgeConnectionMessagePart1", resourceCulture); } }
        public string DeleteDialogEdgeConnectionMessagePart2 { get { return ResourceManager.GetString("DeleteDialogEdgeConnectionMessagePart2", resourceCulture); } }
        public string DeleteDialogEdgeConnectionMessagePart3 { get { return ResourceManager.GetString("DeleteDialogEdgeConnectionMessagePart3", resourceCulture); } }
        public string Horizontal { get { return ResourceManager.GetString("Horizontal", resourceCulture); } }
        public string Other { get { return ResourceManager.GetString("Other", resourceCulture); } }
        public string XLocalDirectionCompression { get { return ResourceManager.GetString("XLocalDirectionCompression", resourceCulture); } }
        public string XLocalDirectionTension { get { return ResourceManager.GetString("XLocalDirectionTension", resourceCulture); } }
        public string YLocalDirectionCompression { get { return ResourceManager.GetString("YLocalDirectionCompression", resourceCulture); } }
        public string YLocalDirectionTension { get { return ResourceManager.GetString("YLocalDirectionTension", resourceCulture); } }
        public string ZLocalDirectionCompression { get { return ResourceManager.GetString("ZLocalDirectionCompression", resourceCulture); } }
        public string ZLocalDirectionTension { get { return ResourceManager.GetString("ZLocalDirectionTension", resourceCulture); } }
    }
}
