/*
 * Generic step that sets an axis end point from planar x and y, then returns TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IEndPointBuilder<out TBuilder>
    {
        TBuilder SetEndPoint(double x, double y);
    }
}
