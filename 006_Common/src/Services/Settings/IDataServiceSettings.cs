/*
 * Settings store with a getter and an Update method for each field, a separate Save call, and a
 * recent-files list.
 */
namespace Common.Services.Settings
{
	using System.Collections.Generic;
	using Common.DataModels;
	using Common.Models.RecentFiles;
	using Models;
	using Models.Settings;

	public interface IDataServiceSettings
	{
		/// <summary>
		/// GetTheme returns a bool that matches the darkTheme flag UpdateTheme takes.
		/// </summary>
		bool GetTheme();

		void UpdateTheme(bool darkTheme);

		bool GetShortCutAndHelpersToolTip();

		void UpdateShortCutAndHelpersToolTip(bool shortCutAndHelpersToolTip);

		string GetLanguage();

		void UpdateLanguage(string language);

		/// <summary>
		/// Save is a separate call from every Update method.
		/// </summary>
		void Save();

		void UpdateOpenPdf(bool openPdf);

		bool GetOpenPdf();

		void UpdateOpenExcel(bool openExcel);

		bool GetOpenExcel();

		void UpdateOpenStruXML(bool openStruXML);

		bool GetOpenStruXML();

		string GetCompanyName();

		void UpdateCompanyName(string companyName);

		string GetCompanyAddress();

		void UpdateCompanyAddress(string companyAddress);

		string GetCompanyZipCode();

		void UpdateCompanyZipCode(string companyZipCode);

		string GetCompanyTown();

		void UpdateCompanyTown(string companyTown);

		string GetCompanyPhoneNumber();

		void UpdateCompanyPhoneNumber(string companyPhoneNumber);

		string GetCompanyWebsite();

		void UpdateCompanyWebsite(string companyWebsite);

		string GetCompanyLogoFilePath();

		void UpdateCompanyLogoFilePath(string companyLogoFilePath);

		string GetUserFullName();

		void UpdateUserFullName(string userFullName);

		string GetUserInitials();

		void UpdateUserInitials(string userInitials);

		string GetUserEmail();

		void UpdateUserEmail(string userEmail);

		string GetUserPhoneNumber();

		void UpdateUserPhoneNumber(string userPhoneNumber);

		LicenseSystemType GetLicenseSystemType();

		void UpdateLicenseSystemType(LicenseSystemType licenseSystemType);

		/// <summary>
		/// Recent files come back as RecentFile models but are added and removed by path string,
		/// and AddRecentFile reports a bool.
		/// </summary>
		IEnumerable<RecentFile> GetRecentFiles();

		bool AddRecentFile(string filePath);

		void RemoveRecentFile(string filePath);
	}
}
