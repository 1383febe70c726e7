/*
 * Sets the action of the do-not-show button, then returns to slide configuration.
 */
namespace Common.Interfaces.SlideShow
{
	using System;
	using global::Common.ViewModels.Pages;

	public interface IAddDoNotShowBuilder
	{
		IAddSlidesBuilder Command(Action commandAction);
	}
}
