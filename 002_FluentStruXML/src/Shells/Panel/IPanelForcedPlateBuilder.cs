/*
 * Panel step that sets the forced-plate flag, followed by the ignored distance.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelForcedPlateBuilder : IFluentInterface
    {
        IPanelIgnoredDistanceBuilder SetForcedPlate(bool forcedPlate);
    }
}
