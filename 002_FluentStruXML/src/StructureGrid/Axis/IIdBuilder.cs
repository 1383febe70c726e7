/*
 * Generic step that sets an integer id, then returns the caller-chosen TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IIdBuilder<out TBuilder>
    {
        TBuilder SetId(int id);
    }
}
