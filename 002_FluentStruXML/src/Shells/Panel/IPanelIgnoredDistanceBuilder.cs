/*
 * Panel step that takes the ignored distance, followed by the stability flag.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelIgnoredDistanceBuilder : IFluentInterface
    {
        IPanelIgnoredInStabilityBuilder SetIgnoredDistance (double distance);
    }
}
