/*
 * Panel step that sets the internal moving-local flag, followed by the external one.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelInternalMovingLocalBuilder : IFluentInterface
    {
        IPanelExternalMovingLocalBuilder SetInternalMovingLocal(bool movingLocal);
    }
}
