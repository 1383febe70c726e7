/*
 * Holds the user's preferences for JSON storage; each property starts at the value used when
 * nothing has been saved, so booleans without an initializer start false and every company and
 * user text field starts as an empty string rather than null.
 */
namespace Common.Models.Settings
{
	using Common.Services.Settings;

	/// <summary>
	/// The user's settings as stored in the settings JSON file; a missing file gives these values.
	/// </summary>
	public sealed class Settings : ISettings
	{
		public bool DarkTheme { get; set; }

		public bool ShortCutAndHelpersToolTip { get; set; } = true;

		/// <summary>
		/// Culture name in language-region form; British English is the starting language.
		/// </summary>
		public string LanguageSelectedValue { get; set; } = "en-GB";

		public string CompanyName { get; set; } = "";

		public string CompanyAddress { get; set; } = "";

		public string CompanyZipCode { get; set; } = "";

		public string CompanyTown { get; set; } = "";

		public string CompanyPhoneNumber { get; set; } = "";

		public string CompanyWebsite { get; set; } = "";

		public string CompanyLogoFilePath { get; set; } = "";

		public string UserFullName { get; set; } = "";

		public string UserInitials { get; set; } = "";

		public string UserEmail { get; set; } = "";

		public string UserPhoneNumber { get; set; } = "";

		/// <summary>
		/// Both open-after-output switches start on, while OpenStruXML starts off.
		/// </summary>
		public bool OpenPdf { get; set; } = true;

		public bool OpenExcel { get; set; } = true;

		public bool OpenStruXML { get; set; }

		public LicenseSystemType LicenseSystemType { get; set; } = LicenseSystemType.Web;

		public string InstallationStamp { get; set; } = "";
	}
}
