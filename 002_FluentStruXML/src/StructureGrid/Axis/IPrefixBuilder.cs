/*
 * Generic step that supplies a string prefix, then returns the next TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IPrefixBuilder<out TBuilder>
    {
        TBuilder SetPrefix(string prefix);
    }
}
