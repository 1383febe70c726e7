/*
 * Generic step that takes a two-component direction, x and y, then returns TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDirectionBuilder<out TBuilder>
    {
        TBuilder SetDirection(double x, double y);
    }
}
