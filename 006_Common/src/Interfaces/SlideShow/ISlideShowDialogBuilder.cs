/*
 * Starts a slide show dialog from a view model and leads on to slide configuration.
 */
namespace Common.Interfaces.SlideShow
{
    using global::Common.ViewModels.Pages;

    public interface ISlideShowDialogBuilder
	{
		IAddSlidesBuilder AddSlides(SlideShowViewModel slideShowViewModel);
	}
}
