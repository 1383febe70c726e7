/*
 * Slide-show item holding a function string, which stays null until set.
 */
using Common.Builders.SlideShow.Interfaces;

namespace Common.Builders.SlideShow.LatexFunction
{
    public class SlideShowLatexFunction : ISlideShowItem
    {
        public string? FunctionString { get; set; }

    }
}
