/*
 * Panel step that takes the gap after the anchor point, followed by orthotropy.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelGapBuilder : IFluentInterface
    {
        IPanelOrthotropyBuilder SetGap(double gap);
    }
}
