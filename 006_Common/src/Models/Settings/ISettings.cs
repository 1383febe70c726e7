/*
 * Flat settings record covering theme, tooltips, language, company and user details, open-file
 * flags for PDF, Excel and StruXML, the license system and an installation stamp.
 */
namespace Common.Models.Settings
{
	using Common.Enum;
	using Common.Services.Settings;

	public interface ISettings
	{
		bool DarkTheme { get; set; }

		bool ShortCutAndHelpersToolTip { get; set; }

		/// <summary>
		/// The language is kept as a string value rather than as a language view model.
		/// </summary>
		string LanguageSelectedValue { get; set; }

		string CompanyName { get; set; }

		string CompanyAddress { get; set; }

		string CompanyZipCode { get; set; }

		string CompanyTown { get; set; }

		string CompanyPhoneNumber { get; set; }

		string CompanyWebsite { get; set; }

		string CompanyLogoFilePath { get; set; }

		string UserFullName { get; set; }

		string UserInitials { get; set; }

		string UserEmail { get; set; }

		string UserPhoneNumber { get; set; }

		bool OpenPdf { get; set; }

		bool OpenExcel { get; set; }

		bool OpenStruXML { get; set; }

		/// <summary>
		/// Uses the LicenseSystemType enum, whose values are Flex and Web.
		/// </summary>
		LicenseSystemType LicenseSystemType { get; set; }

		string InstallationStamp { get; set; }
	}
}
