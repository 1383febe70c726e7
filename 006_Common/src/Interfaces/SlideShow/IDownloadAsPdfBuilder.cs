/*
 * Sets the action of the download-as-PDF button, then returns to slide configuration.
 */
namespace Common.Interfaces.SlideShow
{
	using System;

	public interface IDownloadAsPdfBuilder
	{
		IAddSlidesBuilder Command(Action commandAction);
	}
}
