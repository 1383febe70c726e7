/*
 * Collects LaTeX function strings for a slide. AddFunction returns this builder, so several calls
 * can be chained.
 */
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Interfaces;

public interface ISlideShowLatexFunctionBuilder<out TBuilder> : IBuilder<TBuilder>, IFluentInterface
{
    ISlideShowLatexFunctionBuilder<TBuilder> AddFunction(string function);
}
