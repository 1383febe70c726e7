/*
 * Reads and updates the current project's information field by field, or all at once through
 * IDefaultProjectInformation. The custom and revision dates are nullable and use Get and Set
 * methods instead of Update.
 */
namespace Common.Services.ProjectInformation
{
	using System;
	using Common.Models;
	using Models;
	using Models.ProjectInformation;

	public interface IDefaultProjectInformationRepository
	{
		/// <summary>
		/// The bulk update takes an isSameFile flag next to the full information object.
		/// </summary>
		void UpdateAllDefaultProjectInformation(IDefaultProjectInformation defaultProjectInformation, bool isSameFile);

		IDefaultProjectInformation GetAllDefaultProjectInformation();

		DataModels.FileTypes GetFileType();

		string GetProjectName();

		string GetProjectNumber();

		string GetVersionNumber();

		string GetProjectDescription();

		Common.Enum.NationalAnnexEnum GetNationalAnnex();

		bool GetIsInViewerMode();

		void UpdateProjectName(string projectName);

		void UpdateProjectNumber(string projectNumber);

		void UpdateVersionNumber(string documentNumber);

		void UpdateProjectDescription(string projectDescription);

		void UpdateNationalAnnex(Common.Enum.NationalAnnexEnum nationalAnnex);

		void UpdateIsInViewerMode(bool isInViewerMode);

		void UpdateFileType(Common.DataModels.FileTypes fileType);

		/// <summary>
		/// Both dates are DateTime?, so null can be stored and returned.
		/// </summary>
		DateTime? GetCustomDate();

		void SetCustomDate(DateTime? customDate);

		DateTime? GetRevisionDate();

		void SetRevisionDate(DateTime? revisionDate);
	}
}
