/*
 * Last required panel step; its flag opens the optional panel settings.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelIgnoredInStabilityBuilder : IFluentInterface
    {
        IPanelBuilder SetIgnoredInStability(bool ignored);
    }
}
