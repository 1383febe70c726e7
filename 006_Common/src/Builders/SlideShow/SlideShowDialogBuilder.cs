/*
 * Starts a slide-show dialog chain: wraps the given slide show in a new window view model and
 * returns the builder that configures and shows it.
 */
using Common.Interfaces.SlideShow;
using Common.ViewModels.Pages;
using Common.ViewModels.SlideShow;

namespace Common.Builders.SlideShow
{
    public class SlideShowDialogBuilder : ISlideShowDialogBuilder
    {
        public IAddSlidesBuilder AddSlides(SlideShowViewModel slideShowViewModel)
        {
            var slideShowWindowViewModel = new SlideShowWindowViewModel
            {
                SlideShowViewModel = slideShowViewModel
            };
            return new AddSlidesBuilder(slideShowWindowViewModel);
        }
    }
}
