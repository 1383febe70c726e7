/*
 * Builds slide text by appending strings and line breaks in a chain. TextStyle opens a style chain
 * whose Return comes back to this string builder, and IBuilder leaves to TBuilder.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Interfaces;

public interface ISlideShowStringBuilder<out TBuilder> : ITextStyleBuilderFacade<ISlideShowStringBuilder<TBuilder>>, IBuilder<TBuilder>, IFluentInterface
{
    ISlideShowStringBuilder<TBuilder> AppendLine();
    ISlideShowStringBuilder<TBuilder> AppendLine(string content);
    ISlideShowStringBuilder<TBuilder> Append(string content);
}
