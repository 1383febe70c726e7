namespace Common.Models.ProjectInformation
{
	using System;
	using Common.DataModels;
	using Common.Enum;

	/// <summary>
	/// The project's name, numbers, description and national annex. A viewer-mode project is the
	/// locked viewer copy, so its file type is ViewerMode; any other is a PREFAB project file.
	/// </summary>
	public class DefaultProjectInformation : IDefaultProjectInformation
	{
		public DefaultProjectInformation(bool viewerMode)
		{
			ViewerMode = viewerMode;
		}

		public Guid Guid { get; set; }

		public string Name { get; set; }

		public string Number { get; set; }

		public string DocumentNumber { get; set; }

		public string Description { get; set; }

		public NationalAnnexEnum NationalAnnex { get; set; }

		public bool ViewerMode { get; }

		public FileTypes FileType => ViewerMode ? FileTypes.ViewerMode : FileTypes.PREFAB;
	}
}
