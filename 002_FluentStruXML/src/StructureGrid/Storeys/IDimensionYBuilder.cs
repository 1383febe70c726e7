/*
 * Generic step that takes the storey Y dimension, then returns the next TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDimensionYBuilder<out TBuilder>
    {
        TBuilder SetYDimension(double yDimension);
    }
}
