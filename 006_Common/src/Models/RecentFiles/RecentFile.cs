namespace Common.Models.RecentFiles
{
	using System;
	using System.IO;
	using Common.DataModels;

	/// <summary>
	/// One opened file; a new entry is stamped with the time it was made.
	/// </summary>
	public sealed class RecentFile
	{
		public string FullPath { get; set; }

		public DateTime LastTimeOpenedDateTime { get; set; } = DateTime.Now;

		public string FullPathToFileName() => Path.GetFileNameWithoutExtension(FullPath);

		public string FullPathToLastDirectoryName() => Path.GetFileName(Path.GetDirectoryName(FullPath));

		public string DateTimeToString() => LastTimeOpenedDateTime.ToString("g");

		/// <summary>
		/// The type the import list tags a file with: project files and models under StruXML, a
		/// calculation of the analysis program under strFEM.
		/// </summary>
		public FileTypes FullPathToFileTypes()
		{
			switch (Path.GetExtension(FullPath)?.ToLower())
			{
				case ".pfp":
				case ".prefab":
				case ".struxml":
					return FileTypes.StruXML;
				case ".strfem":
					return FileTypes.strFEM;
				default:
					return FileTypes.Unknown;
			}
		}
	}
}
