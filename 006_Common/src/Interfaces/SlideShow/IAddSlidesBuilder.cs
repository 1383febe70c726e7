/*
 * Configures a slide show dialog through chained calls; the two button steps detour to set a
 * command, and ShowDialog ends the chain.
 */
namespace Common.Interfaces.SlideShow
{
	public interface IAddSlidesBuilder
	{
		IAddSlidesBuilder Title(string title);

		IAddSlidesBuilder CancelText(string text);

		IAddSlidesBuilder FullScreen();

		IAddDoNotShowBuilder AddDoNotShowButton();

		IDownloadAsPdfBuilder AddDownloadAsPdfButton();

		void ShowDialog();
	}
}
