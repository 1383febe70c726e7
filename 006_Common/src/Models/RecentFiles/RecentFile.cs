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

		public FileTypes FullPathToFileTypes()
		{
			switch (Path.GetExtension(FullPath)?.ToLower())
			{
				case ".pfp":
				case ".prefab":
					return FileTypes.PREFAB;
				case ".strfem":
					return FileTypes.strFEM;
				case ".struxml":
					return FileTypes.StruXML;
				default:
					return FileTypes.Unknown;
			}
		}
	}
}
