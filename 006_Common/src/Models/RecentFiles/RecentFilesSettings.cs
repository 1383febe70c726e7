namespace Common.Models.RecentFiles
{
	using System.Collections.Generic;

	/// <summary>
	/// The recent files list as stored in its JSON file, newest first.
	/// </summary>
	public sealed class RecentFilesSettings
	{
		public List<RecentFile> RecentFiles { get; set; } = new List<RecentFile>();
	}
}
