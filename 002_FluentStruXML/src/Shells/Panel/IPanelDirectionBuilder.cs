/*
 * Panel step that takes a direction after alignment; the anchor point is required next.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelDirectionBuilder : IFluentInterface
    {
        IPanelAnchorPointBuilder SetDirection(double x, double y, double z);
    }
}
