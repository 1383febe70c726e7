/*
 * Builder step that takes header text and returns the next step.
 */
namespace Common.Builders.Common
{
    public interface IHeaderBuilder<out T>
    {
        T SetHeader(string headerText);
    }
}
