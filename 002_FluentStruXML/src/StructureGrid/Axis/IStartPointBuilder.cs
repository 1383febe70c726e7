/*
 * Generic step that sets an axis start point from planar x and y, then returns TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IStartPointBuilder<out TBuilder>
    {
        TBuilder SetStartPoint(double x, double y);
    }
}
