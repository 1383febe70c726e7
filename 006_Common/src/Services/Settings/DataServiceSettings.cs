/*
 * Wraps a settings object and a recent-files object, each loaded once from its own database
 * interface, and exposes get/update pairs for the settings. Every update changes the in-memory
 * object and then writes the whole settings object back through Save. The constructor loads the
 * settings and resets installation-dependent values when the installation stamp changed. It also
 * clears a company logo path whose file no longer exists, and saves once if either change happened
 * before loading the recent files. Recent-file changes are written through the separate
 * recent-files store.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.File.IO.Settings;
using Common.Models.RecentFiles;
using Common.Models.Settings;

namespace Common.Services.Settings
{
    using File = System.IO.File;
    public sealed class DataServiceSettings : IDataServiceSettings
    {
        private readonly IDatabaseSettings databaseSettings;
        private readonly IDatabaseRecentFiles databaseRecentFiles;
        /// <summary>
        /// Loaded once in the constructor and then changed in place. All later reads come from this
        /// copy, not from the database.
        /// </summary>
        private readonly ISettings settings;
        private readonly RecentFilesSettings recentFiles;

        public DataServiceSettings(IDatabaseSettings databaseSettings, IDatabaseRecentFiles databaseRecentFiles)
        {
            this.databaseSettings = databaseSettings;
            this.databaseRecentFiles = databaseRecentFiles;
            settings = this.databaseSettings.GetSettings();
            var saveRequired = ApplyInstallationDefaults();
            // File.Exists returns false for a null or empty path as well as a missing file. Any of
            // these is rewritten to "" and a save is requested.
            if (!File.Exists(settings.CompanyLogoFilePath))
            {
                settings.CompanyLogoFilePath = "";
                saveRequired = true;
            }
            if (saveRequired)
            {
                Save();
            }
            // The recent files are read only after any settings save, and they are kept
            // independently of the settings object.
            recentFiles = this.databaseRecentFiles.GetRecentFilesSettings();
        }

        public bool GetTheme()
        {
            return settings.DarkTheme;
        }

        public void UpdateTheme(bool darkTheme)
        {
            settings.DarkTheme = darkTheme;
            Save();
        }

        public bool GetShortCutAndHelpersToolTip()
        {
            return settings.ShortCutAndHelpersToolTip;
        }

        public void UpdateShortCutAndHelpersToolTip(bool shortCutAndHelpersToolTip)
        {
            settings.ShortCutAndHelpersToolTip = shortCutAndHelpersToolTip;
            Save();
        }

        public string GetLanguage()
        {
            return settings.LanguageSelectedValue;
        }

        public void UpdateLanguage(string language)
        {
            settings.LanguageSelectedValue = language;
            Save();
        }

        public string GetCompanyName()
        {
            return settings.CompanyName;
        }

        public void UpdateCompanyName(string companyName)
        {
            settings.CompanyName = companyName;
            Save();
        }

        public string GetCompanyAddress()
        {
            return settings.CompanyAddress;
        }

        public void UpdateCompanyAddress(string companyAddress)
        {
            settings.CompanyAddress = companyAddress;
            Save();
        }

        public string GetCompanyZipCode()
        {
            return settings.CompanyZipCode;
        }

        public void UpdateCompanyZipCode(string companyZipCode)
        {
            settings.CompanyZipCode = companyZipCode;
            Save();
        }

        public string GetCompanyTown()
        {
            return settings.CompanyTown;
        }

        public void UpdateCompanyTown(string companyTown)
        {
            settings.CompanyTown = companyTown;
            Save();
        }

        public string GetCompanyPhoneNumber()
        {
            return settings.CompanyPhoneNumber;
        }

        public void UpdateCompanyPhoneNumber(string companyPhoneNumber)
        {
            settings.CompanyPhoneNumber = companyPhoneNumber;
            Save();
        }

        public string GetCompanyWebsite()
        {
            return settings.CompanyWebsite;
        }

        public void UpdateCompanyWebsite(string companyWebsite)
        {
            settings.CompanyWebsite = companyWebsite;
            Save();
        }

        /// <summary>
        /// Existence is checked again on every read because the logo file can be deleted after
        /// startup. In that case "" is returned, but the stored path is left as it is.
        /// </summary>
        public string GetCompanyLogoFilePath()
        {
            if (!File.Exists(settings.CompanyLogoFilePath))
            {
                return "";
            }

            return settings.CompanyLogoFilePath;
        }

        public void UpdateCompanyLogoFilePath(string companyLogoFilePath)
        {
            settings.CompanyLogoFilePath = companyLogoFilePath;
            Save();
        }

        public string GetUserFullName()
        {
            return settings.UserFullName;
        }

        public void UpdateUserFullName(string userFullName)
        {
            settings.UserFullName = userFullName;
            Save();
        }

        public string GetUserInitials()
        {
            return settings.UserInitials;
        }

        public void UpdateUserInitials(string userInitials)
        {
            settings.UserInitials = userInitials;
            Save();
        }

        public string GetUserEmail()
        {
            return settings.UserEmail;
        }

        public void UpdateUserEmail(string userEmail)
        {
            settings.UserEmail = userEmail;
            Save();
        }

        public string GetUserPhoneNumber()
        {
            return settings.UserPhoneNumber;
        }

        public void UpdateUserPhoneNumber(string userPhoneNumber)
        {
            settings.UserPhoneNumber = userPhoneNumber;
            Save();
        }

        public LicenseSystemType GetLicenseSystemType()
        {
            return settings.LicenseSystemType;
        }

        public void UpdateLicenseSystemType(LicenseSystemType licenseSystemType)
        {
            settings.LicenseSystemType = licenseSystemType;
            Save();
        }

        public IEnumerable<RecentFile> GetRecentFiles()
        {
            // The null fallback covers this getter, AddRecentFile and RemoveRecentFile.
            return recentFiles.RecentFiles ?? new List<RecentFile>();
        }

        /// <summary>
        /// The new entry gets only a path. Sorting by LastTimeOpenedDateTime descending and then
        /// DistinctBy on FullPath keeps, for each path, the entry that sorts first.
        /// </summary>
        public bool AddRecentFile(string filePath)
        {
            var recentFilesList = GetRecentFiles().ToList();
            recentFilesList.Add(new RecentFile() { FullPath = filePath });

            var list = recentFilesList
                .OrderByDescending(x => x.LastTimeOpenedDateTime)
                .DistinctBy(x => x.FullPath).ToList();

            // Only the element at index 10 is removed. For example, 10 stored entries plus one new
            // path make 11, which is trimmed back to 10.
            if (10 < list.Count())
            {
                list.RemoveAt(10);
            }

            recentFiles.RecentFiles = list;
            databaseRecentFiles.Save(recentFiles);

            // The result is true on every path through this method.
            return true;
        }

        public void RemoveRecentFile(string filePath)
        {
            // Removes every entry whose FullPath equals the argument under ordinal string
            // comparison, then saves the recent-files store.
            recentFiles.RecentFiles = GetRecentFiles().Where(x => x.FullPath != filePath).ToList();
            databaseRecentFiles.Save(recentFiles);
        }

        /// <summary>
        /// Writes the whole settings object, so any field changed directly on it since the last
        /// save is persisted too.
        /// </summary>
        public void Save()
        {
            databaseSettings.Save(settings);
        }
        public void UpdateOpenPdf(bool openPdf)
        {
            settings.OpenPdf = openPdf;
            Save();
        }
        public bool GetOpenPdf()
        {
            return settings.OpenPdf;
        }

        public void UpdateOpenExcel(bool openExcel)
        {
            settings.OpenExcel = openExcel;
            Save();
        }
        public bool GetOpenExcel()
        {
            return settings.OpenExcel;
        }
        public void UpdateOpenStruXML(bool openStruXML)
        {
            settings.OpenStruXML = openStruXML;
            Save();
        }
        public bool GetOpenStruXML()
        {
            return settings.OpenStruXML;
        }

        /// <summary>
        /// When the stored installation stamp differs from the current one, the new stamp is
        /// recorded and the license system type is forced to Web. It returns true so the
        /// constructor saves. A matching stamp leaves the settings untouched.
        /// </summary>
        private bool ApplyInstallationDefaults()
        {
            if (settings.InstallationStamp == ApplicationInstallation.Stamp)
            {
                return false;
            }

            settings.InstallationStamp = ApplicationInstallation.Stamp;
            settings.LicenseSystemType = LicenseSystemType.Web;
            return true;
        }
    }
}
