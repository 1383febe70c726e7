/*
 * Fluent step that attaches a free-text comment and then returns the next builder.
 */
namespace Fluent.StruXML.Loads.Common
{
    public interface ICommentBuilder<out TBuilder>
    {
        TBuilder Comment(string comment);
    }
}
