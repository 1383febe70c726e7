/*
 * Fluent builder for a single function item on a slide-show page. AddFunction stores the string
 * and returns this builder, Build returns the page builder to continue the chain, and Create
 * yields the item.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;


namespace Common.Builders.SlideShow.LatexFunction
{
    public class SlideShowLatexFunctionBuilder<T> : ISlideShowItemBuilder,
        ISlideShowLatexFunctionBuilder<ISlideShowPageBuilder<T>>
    {
        private readonly SlideShowPageBuilder<T> slideShowPageBuilder;
        private readonly SlideShowLatexFunction slideShowLatexFunction;

        public SlideShowLatexFunctionBuilder(SlideShowPageBuilder<T> slideShowPageBuilder)
        {
            slideShowLatexFunction = new SlideShowLatexFunction();
            this.slideShowPageBuilder = slideShowPageBuilder;
        }


        public ISlideShowPageBuilder<T> Build()
        {
            return slideShowPageBuilder;
        }

        public ISlideShowLatexFunctionBuilder<ISlideShowPageBuilder<T>> AddFunction(string function)
        {
            // A second call replaces the earlier string rather than adding to it.
            slideShowLatexFunction.FunctionString = function;
            return this;
        }


        public ISlideShowItem Create()
        {
            return slideShowLatexFunction;
        }
    }
}
