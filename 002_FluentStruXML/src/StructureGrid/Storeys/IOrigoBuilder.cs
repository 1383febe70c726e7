/*
 * Generic step that takes a three-coordinate origo, then returns the next TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IOrigoBuilder<out TBuilder>
    {
        TBuilder SetOrigo(double x, double y, double z);
    }
}
