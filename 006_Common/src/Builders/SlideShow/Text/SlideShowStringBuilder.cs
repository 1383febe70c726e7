/*
 * Fluent builder for a text item on a slide-show page. Every append is concatenated into one
 * SlideShowString's text. Build returns the page builder to continue the chain, and Create returns
 * the item.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.SlideShow.Text
{
    public class SlideShowStringBuilder<T> : ISlideShowItemBuilder, ISlideShowStringBuilder<ISlideShowPageBuilder<T>>
    {
        private readonly SlideShowPageBuilder<T> slideShowPageBuilder;
        private readonly SlideShowString slideShowString;

        /// <summary>
        /// Each read creates a new style builder over the same TextStyleObject, passing this
        /// builder so the style chain can lead back to it.
        /// </summary>
        public ITextStyleBuilder<ISlideShowStringBuilder<ISlideShowPageBuilder<T>>> TextStyle => new TextStyleBuilder<ISlideShowStringBuilder<ISlideShowPageBuilder<T>>>(this, slideShowString.TextStyleObject);

        public SlideShowStringBuilder(SlideShowPageBuilder<T> slideShowPageBuilder)
        {
            slideShowString = new SlideShowString();
            this.slideShowPageBuilder = slideShowPageBuilder;
        }

        public ISlideShowPageBuilder<T> Build()
        {
            return slideShowPageBuilder;
        }

        public ISlideShowStringBuilder<ISlideShowPageBuilder<T>> AppendLine()
        {
            slideShowString.Text += "\n";
            return this;
        }
        public ISlideShowStringBuilder<ISlideShowPageBuilder<T>> AppendLine(string content)
        {
            // The newline goes before the content, so AppendLine("a") followed by Append("b")
            // yields "\nab", not "a\nb".
            slideShowString.Text += "\n" + content;
            return this;
        }

        public ISlideShowStringBuilder<ISlideShowPageBuilder<T>> Append(string content)
        {
            slideShowString.Text += content;
            return this;
        }


        public ISlideShowItem Create()
        {
            return slideShowString;
        }
    }
}
