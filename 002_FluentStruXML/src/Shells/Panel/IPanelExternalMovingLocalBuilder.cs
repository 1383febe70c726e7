/*
 * Panel step that sets the external moving-local flag, followed by forced plate.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelExternalMovingLocalBuilder : IFluentInterface
    {
        IPanelForcedPlateBuilder SetExternalMovingLocal(bool movingLocal);
    }
}
