/*
 * Generic step that passes a boolean letter flag for the id, then returns TBuilder.
 */
namespace Fluent.StruXML.StructureGrid.Axis
{
    public interface IIdIsLetterBuilder<out TBuilder>
    {
        TBuilder SetIdIsLetter(bool isLetter);
    }
}
