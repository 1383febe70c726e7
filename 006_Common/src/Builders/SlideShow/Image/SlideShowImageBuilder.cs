/*
 * Fluent builder for one image item on a slide-show page. Its interfaces lead through Width,
 * Height, SetPath and Build, and each step returns this same object typed as the next step. Build
 * hands back the page builder to continue the page, and Create returns the SlideShowImage being
 * filled.
 */
using Common.Builders.SlideShow.Interfaces;
using Common.InversionOfControl.FluentAPI;
using Common.Builders.Common;
using Common.Builders.Size;
using Common.Interfaces.Document;

namespace Common.Builders.SlideShow.Image
{
    public class SlideShowImageBuilder<T> : ISlideShowItemBuilder, ISizeBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>>, IWidthBuilder<IHeightBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>>>, IHeightBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>>, IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>, IBuilder<ISlideShowPageBuilder<T>>
    {
        private readonly SlideShowPageBuilder<T> slideShowPageBuilder;
        private readonly SlideShowImage slideShowImage;

        public SlideShowImageBuilder(SlideShowPageBuilder<T> slideShowPageBuilder)
        {
            slideShowImage = new SlideShowImage();
            this.slideShowPageBuilder = slideShowPageBuilder;
        }

        public IHeightBuilder<IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>>> Width(double width)
        {
            // Zero or negative widths are ignored and the double.MaxValue default stays, but the
            // chain still moves on to Height.
            if (width <= 0) return this;
            slideShowImage.Width = width;
            return this;
        }

        public IPathBuilder<IBuilder<ISlideShowPageBuilder<T>>> Height(double height)
        {
            // Same rule as Width: a non-positive height keeps the default.
            if (height <= 0) return this;
            slideShowImage.Height = height;
            return this;
        }

        public IBuilder<ISlideShowPageBuilder<T>> SetPath(string path)
        {
            slideShowImage.Path = path;
            return this;
        }

        public ISlideShowPageBuilder<T> Build()
        {
            return slideShowPageBuilder;
        }

        public ISlideShowItem Create()
        {
            return slideShowImage;
        }
    }
}
