/*
 * Generic step that takes the storey X dimension, then returns the next TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Storeys
{
    public interface IDimensionXBuilder<out TBuilder>
    {
        TBuilder SetXDimension(double xDimension);
    }
}
