namespace Common.Implementations
{
	using System.Windows.Controls;
	using Common.DataModels;

	/// <summary>
	/// Maps a page identifier to the user control that displays it.
	/// </summary>
	public interface IApplicationPageHelpers
	{
		UserControl ToBasePage(ApplicationPage page);

		/// <summary>
		/// Drops the cached pages, so each is built again on its next use.
		/// </summary>
		void ClearCache();
	}
}
