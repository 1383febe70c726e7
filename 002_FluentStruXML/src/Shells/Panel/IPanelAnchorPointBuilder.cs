/*
 * Panel step that takes the anchor point after direction; the gap is required next.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelAnchorPointBuilder : IFluentInterface
    {
        IPanelGapBuilder SetAnchorPoint(double x, double y, double z);
    }
}
