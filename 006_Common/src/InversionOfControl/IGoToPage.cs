namespace Common.InversionOfControl
{
	using Common.ViewModels;

	public interface IGoToPage
	{
		/// <summary>
		/// This is for refreshing the current page instead of sending a page view model.
		/// </summary>
		void RefreshPage();

		/// <summary>
		/// Opens the settings page of the application.
		/// </summary>
		void GoToSettingsPage();

		/// <summary>
		/// Navigates to the about page of the application.
		/// </summary>
		void GoToAboutPage();

		/// <summary>
		/// Navigates to the manual page of the application.
		/// </summary>
		void GoToUserManualPage();
	}
}
