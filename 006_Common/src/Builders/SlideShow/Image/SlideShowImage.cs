/*
 * Slide-show image item with a nullable path and sizes that default to double.MaxValue.
 */
using Common.Builders.SlideShow.Interfaces;

namespace Common.Builders.SlideShow.Image
{
    public class SlideShowImage : ISlideShowItem
    {
        public string? Path { get; set; }
        public double Height { get; set; } = double.MaxValue;
        public double Width { get; set; } = double.MaxValue;

    }
}
