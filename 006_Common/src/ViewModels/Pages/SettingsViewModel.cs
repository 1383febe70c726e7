/*
 * Backs the settings page: the constructor reads every preference from the settings service, and
 * after that each property setter writes its new value straight back to that service. Theme and
 * language changes also take effect at once, through the UI and the language setter. Changing the
 * license system is gated. It is refused when several instances are reported running, and
 * otherwise needs a yes/no confirmation before it is stored and announced through an event. The
 * company logo is kept as a copy in the application data folder and is replaced or removed through
 * two commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Common.DataModels;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Dialogs;
using Common.Services;
using Common.Services.Settings;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.Open;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.ViewModels.Language;

namespace Common.ViewModels.Pages
{
    using File = System.IO.File;
    /// <summary>
    /// View model for the settings page
    /// </summary>
    public sealed class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Injected services. Most setters call the settings service, so it must be assigned before
        /// any of those properties is set.
        /// </summary>
        private readonly IDataServiceSettings dataServiceSettings;
        private readonly ISetLanguage setLanguage;
        private readonly IMultipleInstanceCheckerService multipleInstanceCheckerService;
        private readonly IEnumerable<LanguageViewModel> languages;

        /// <summary>
        /// Backing fields for the bound settings. They start at default values, so a loaded value
        /// that differs from the default passes the equality guard in its setter.
        /// </summary>
        private bool darkTheme;
        private bool shortCutAndHelpersToolTip;
        private string companyName;
        private string companyAddress;
        private string companyZipCode;
        private string companyTown;
        private string companyWebsite;
        private string companyLogoFilePath;
        
        private string languageSelectedValue;
        private string userFullName;
        private string userInitials;
        private string userEmail;
        private string userPhoneNumber;
        private string companyPhoneNumber;
        private ISupportSavingFileTypes supportSavingFileTypes;
        private bool openPdf;
        private bool openExcel;
        private bool openStruXML;
        private LicenseSystemType licenseSystemType;

        /// <summary>
        /// Stays false while the constructor runs, so the LicenseSystemType setter takes the stored
        /// value without dialogs, persisting or raising the event. It becomes true as the
        /// constructor's last step.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Event thrown when license system type is changed
        /// </summary>
        public event EventHandler<LicenseSystemType> LicenseSystemTypeChanged;
        /// <summary>
        /// What types of files exists and what file extensions they have
        /// </summary>
        public ISupportSavingFileTypes SupportSavingFileTypes
        {
            get => supportSavingFileTypes;
            set
            {
                if (Equals(supportSavingFileTypes, value))
                {
                    return;
                }
                supportSavingFileTypes = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Text sources for the license and multiple-instance dialogs and their Yes/No buttons,
        /// created once per view model.
        /// </summary>
        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        /// <summary>
        /// View model for the settings page
        /// </summary>
        public SettingsViewModel(IDataServiceSettings dataServiceSettings, ISupportedLanguages supportedLanguages, ISupportSavingFileTypes supportSavingFileTypes, ISetLanguage setLanguage, IMultipleInstanceCheckerService multipleInstanceCheckerService)
        {
            // Set before the services are stored, which works because this setter uses no service.
            SupportSavingFileTypes = supportSavingFileTypes;

            // The languages must be loaded and setLanguage stored before LanguageSelectedValue is
            // assigned below. That setter looks up the tag in this list and passes the match to
            // setLanguage.
            languages = supportedLanguages.GetLanguages();
            this.dataServiceSettings = dataServiceSettings;
            this.setLanguage = setLanguage;
            this.multipleInstanceCheckerService = multipleInstanceCheckerService;

            // Loading goes through the public setters, so each value that differs from its field's
            // default is written back to the settings service once. For example, a stored dark
            // theme of true also calls UpdateTheme(true) and switches the UI to dark, while false
            // leaves the field unchanged and triggers nothing.
            DarkTheme = this.dataServiceSettings.GetTheme();
            ShortCutAndHelpersToolTip = this.dataServiceSettings.GetShortCutAndHelpersToolTip();
            LanguageSelectedValue = this.dataServiceSettings.GetLanguage();

            CompanyName = this.dataServiceSettings.GetCompanyName();
            CompanyAddress = this.dataServiceSettings.GetCompanyAddress();
            CompanyZipCode = this.dataServiceSettings.GetCompanyZipCode();
            CompanyTown = this.dataServiceSettings.GetCompanyTown();
            CompanyPhoneNumber = this.dataServiceSettings.GetCompanyPhoneNumber();
            CompanyWebsite = this.dataServiceSettings.GetCompanyWebsite();
            CompanyLogoFilePath = this.dataServiceSettings.GetCompanyLogoFilePath();

            UserFullName = this.dataServiceSettings.GetUserFullName();
            UserInitials = this.dataServiceSettings.GetUserInitials();
            UserEmail = this.dataServiceSettings.GetUserEmail();
            UserPhoneNumber = this.dataServiceSettings.GetUserPhoneNumber();

            OpenPdf = this.dataServiceSettings.GetOpenPdf();
            OpenExcel = this.dataServiceSettings.GetOpenExcel();
            OpenStruXML = this.dataServiceSettings.GetOpenStruXML();

            // Loaded last, while isInitialized is still false, so the stored license type is taken
            // silently.
            LicenseSystemType = this.dataServiceSettings.GetLicenseSystemType();
            isInitialized = true;
        }

        /// <summary>
        /// Command to set the image for the view for new element in the model
        /// </summary>
        public ICommand SetImageCommand => new RelayCommand(SetImage);

        /// <summary>
        /// Command to remove a company logo from the model
        /// </summary>
        public ICommand RemoveCompanyLogoCommand => new RelayCommand(RemoveCompanyLogo);

        /// <summary>
        /// All languages that is supported
        /// </summary>
        public IEnumerable<LanguageViewModel> Languages => languages;

        /// <summary>
        /// If the dark theme should be used
        /// </summary>
        public bool DarkTheme
        {
            get => darkTheme;
            set
            {
                if (darkTheme == value)
                {
                    return;
                }
                darkTheme = value;
                OnPropertyChanged();
                // Persists first and then switches the live theme, with true mapping to Theme.Dark
                // and false to Theme.Light.
                dataServiceSettings.UpdateTheme(DarkTheme);
                IoC.UI.ChangeTheme(DarkTheme ? Theme.Dark : Theme.Light);
            }
        }
        /// <summary>
        /// If the tooltip should show short keyboard shortcuts und helper buttons
        /// </summary>
        public bool ShortCutAndHelpersToolTip
        {
            get => shortCutAndHelpersToolTip;
            set
            {
                if (shortCutAndHelpersToolTip == value)
                {
                    return;
                }
                shortCutAndHelpersToolTip = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateShortCutAndHelpersToolTip(ShortCutAndHelpersToolTip);
            }
        }

        /// <summary>
        /// Which language is used
        /// </summary>
        public string LanguageSelectedValue
        {
            get => languageSelectedValue;
            set
            {
                if (string.Equals(languageSelectedValue, value, StringComparison.Ordinal))
                {
                    return;
                }
                languageSelectedValue = value;
                OnPropertyChanged();
                // The tag is persisted before the switch. ChangeLanguageAsync is called without
                // being awaited, and a tag not found in Languages hands it null.
                dataServiceSettings.UpdateLanguage(LanguageSelectedValue);
                setLanguage.ChangeLanguageAsync(GetLanguageViewModelFromId(LanguageSelectedValue));
            }
        }

        /// <summary>
        /// The companies name
        /// </summary>
        public string CompanyName
        {
            get => companyName;
            set
            {
                if (string.Equals(companyName, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyName = value;
                OnPropertyChanged();
                // Like each text setter here, a real change is persisted immediately. The guard
                // compares ordinally, so a change in letter case alone counts as a change.
                dataServiceSettings.UpdateCompanyName(CompanyName);
            }
        }
        /// <summary>
        /// The companies address
        /// </summary>
        public string CompanyAddress
        {
            get => companyAddress;
            set
            {
                if (string.Equals(companyAddress, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyAddress = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateCompanyAddress(CompanyAddress);
            }
        }
        /// <summary>
        /// The companies zip code 
        /// </summary>
        public string CompanyZipCode
        {
            get => companyZipCode;
            set
            {
                if (string.Equals(companyZipCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyZipCode = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateCompanyZipCode(CompanyZipCode);
            }
        }
        /// <summary>
        /// The companies town
        /// </summary>
        public string CompanyTown
        {
            get => companyTown;
            set
            {
                if (string.Equals(companyTown, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyTown = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateCompanyTown(CompanyTown);
            }
        }
        /// <summary>
        /// The companies phone number
        /// </summary>
        public string CompanyPhoneNumber
        {
            get => companyPhoneNumber;
            set
            {
                if (string.Equals(companyPhoneNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyPhoneNumber = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateCompanyPhoneNumber(CompanyPhoneNumber);
            }
        }
        /// <summary>
        /// The companies website
        /// </summary>
        public string CompanyWebsite
        {
            get => companyWebsite;
            set
            {
                if (string.Equals(companyWebsite, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyWebsite = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateCompanyWebsite(CompanyWebsite);
            }
        }
        /// <summary>
        /// The companies logo
        /// </summary>
        public string CompanyLogoFilePath
        {
            get
            {
                // A stored path whose file no longer exists reads as null. An empty string also
                // reads as null, because File.Exists returns false for it. Bindings therefore see
                // either a path to an existing file or null.
                if (companyLogoFilePath != null && !File.Exists(companyLogoFilePath))
                {
                    return null;
                }
                return companyLogoFilePath;
            }
            // Private and does not persist. SetImage and DeleteImage write the stored path to the
            // settings service themselves.
            private set
            {
                if (string.Equals(companyLogoFilePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                companyLogoFilePath = value;
                // Also raises a change for RemoveCompanyLogoCommand, so a binding on that command
                // re-reads it after the logo changes.
                OnPropertyChanged(nameof(RemoveCompanyLogoCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Users full name
        /// </summary>
        public string UserFullName
        {
            get => userFullName;
            set
            {
                if (string.Equals(userFullName, value, StringComparison.Ordinal))
                {
                    return;
                }
                userFullName = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateUserFullName(UserFullName);
            }
        }
        /// <summary>
        /// Users initials
        /// </summary>
        public string UserInitials
        {
            get => userInitials;
            set
            {
                if (string.Equals(userInitials, value, StringComparison.Ordinal))
                {
                    return;
                }
                userInitials = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateUserInitials(UserInitials);
            }
        }
        /// <summary>
        /// Users email
        /// </summary>
        public string UserEmail
        {
            get => userEmail;
            set
            {
                if (string.Equals(userEmail, value, StringComparison.Ordinal))
                {
                    return;
                }
                userEmail = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateUserEmail(UserEmail);
            }
        }
        /// <summary>
        /// Users phone number
        /// </summary>
        public string UserPhoneNumber
        {
            get => userPhoneNumber;
            set
            {
                if (string.Equals(userPhoneNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                userPhoneNumber = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateUserPhoneNumber(UserPhoneNumber);
            }
        }
        /// <summary>
        /// Whether pdf file should be opened when generated
        /// </summary>
        public bool OpenPdf
        {
            get => openPdf;
            set
            {
                if (openPdf == value)
                {
                    return;
                }
                openPdf = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateOpenPdf(openPdf);
            }
        }
        /// <summary>
        /// Whether excel file should be opened when generated
        /// </summary>
        public bool OpenExcel
        {
            get => openExcel;
            set
            {
                if (openExcel == value)
                {
                    return;
                }
                openExcel = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateOpenExcel(openExcel);
            }
        }
        /// <summary>
        /// Whether struXML file should be opened when generated
        /// </summary>
        public bool OpenStruXML
        {
            get => openStruXML;
            set
            {
                if (openStruXML == value)
                {
                    return;
                }
                openStruXML = value;
                OnPropertyChanged();
                dataServiceSettings.UpdateOpenStruXML(openStruXML);
            }
        }

        /// <summary>
        /// Witch licensesystem is used
        /// </summary>
        public LicenseSystemType LicenseSystemType
        {
            get => licenseSystemType;
            set
            {
                if (licenseSystemType == value)
                {
                    return;
                }
                
                // During construction the value is adopted as is, with no dialog, no persisting
                // and no LicenseSystemTypeChanged event.
                if (!isInitialized)
                {
                    licenseSystemType = value;
                    OnPropertyChanged();
                    return;
                }

                if (value == licenseSystemType)
                {
                    return;
                }

                // When the checker reports multiple instances, the change is refused: a message
                // with a single OK button is shown and the field keeps its old value.
                if (multipleInstanceCheckerService.AreMultipleInstancesRunning())
                {
                    var messageDialogViewModel =
                        new MessageBoxDialogViewModel()
                        {
                            CancelText = "OK",
                            Title = dialogsLanguage.MultipleInstancesRunningTitle
                        };
                    messageDialogViewModel.MessageStringBuilder.Append(dialogsLanguage.MultipleInstancesRunningText);
                    IoC.UI.ShowMessageThreadSafe(messageDialogViewModel);
                    return;
                }

                var text = dialogsLanguage.LicenseSystemVerifyBoxText;
                // Switching to Web adds an extra paragraph to the confirmation text, separated by
                // a blank line.
                if (value == LicenseSystemType.Web)
                {
                    text += "\n\n" + dialogsLanguage.WebLicenseSystemSwitchExtraText;
                }

                var verifyBoxDialogViewModel =
                    new VerifyBoxDialogViewModel
                {
                    Title = dialogsLanguage.LicenseSystemVerifyBoxTitle,
                    VerifyText = defaultLanguage.Yes,
                    CancelText = defaultLanguage.No,
                };
                verifyBoxDialogViewModel.MessageStringBuilder.Append(text);
                // Only a confirmed dialog changes the value. It is then stored, announced to
                // bindings, persisted and passed to LicenseSystemTypeChanged subscribers, in that
                // order. Answering No leaves everything as it was.
                if (IoC.UI.ShowVerifyMessageThreadSafe(verifyBoxDialogViewModel))
                {
                    licenseSystemType = value;
                    OnPropertyChanged();
                    dataServiceSettings.UpdateLicenseSystemType(licenseSystemType);
                    LicenseSystemTypeChanged?.Invoke(this, licenseSystemType);
                }
            }
        }

        private LanguageViewModel GetLanguageViewModelFromId(string languageTag)
        {
            // Returns the first language whose tag equals the given one ordinally, or null when
            // none matches or the list is null.
            return Languages?.FirstOrDefault(x => x.LanguageTag == languageTag);
        }

        private void SetImage()
        {
            // The dialog is limited to one filter that accepts only the png extension.
            var filter = new FileManagement.SupportedFile.SupportedFile()
            {
                Name = "PNG",
                Extensions = new List<string>()
                {
                    "png"
                }
            };
            var openFileDialogViewModel = new OpenFileDialogViewModel(){Filters = new List<FileManagement.SupportedFile.SupportedFile>() {filter}};
            var newFilePath = IoC.UI.OpenFileDialog(openFileDialogViewModel);
            // A null or empty result means no file was chosen, and nothing changes.
            if (string.IsNullOrEmpty(newFilePath))
            {
                return;
            }
            // The previous logo file is deleted and the stored path cleared before the copy is
            // attempted. If anything below then throws, the setting stays empty.
            DeleteImage(dataServiceSettings.GetCompanyLogoFilePath());
            try
            {
                // Each copy gets a fresh GUID in its file name inside a fixed folder under the
                // roaming application data folder, and keeps the source extension. For example, a
                // chosen logo.png becomes Logo, then the GUID, then .png.
                var newImage = $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\PribeDex\Dimension\Logo{Guid.NewGuid()}{Path.GetExtension(newFilePath)}";
                var folderPath = Path.GetDirectoryName(newImage);
                if (folderPath != null)
                {
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(folderPath);
                }
                if (!File.Exists(newImage))
                {
                    File.Copy(newFilePath, newImage);
                }
                // The path is persisted and then shown only after the copy succeeded. Any
                // exception from building the path, creating the folder or copying is logged and
                // skips both steps.
                dataServiceSettings.UpdateCompanyLogoFilePath(newImage);
                CompanyLogoFilePath = newImage;
            }
            catch (Exception e)
            {
                IoC.Logger.Error(e.Message);
            }
        }

        private void RemoveCompanyLogo()
        {
            // Goes through the getter, so a path whose file is already missing arrives here as
            // null. File.Delete then throws on null, and DeleteImage logs that exception.
            DeleteImage(CompanyLogoFilePath);
            // Setting an empty string raises the change notifications, and the getter then reads
            // null.
            CompanyLogoFilePath = "";
        }

        private void DeleteImage(string filePath)
        {
            // The stored path is cleared first, whether or not the deletion below succeeds.
            dataServiceSettings.UpdateCompanyLogoFilePath("");
            try
            {
                // Blocks the calling thread for half a second before deleting. File.Delete treats
                // a missing file as no error, while failures such as a file in use are logged and
                // swallowed.
                Thread.Sleep(500);
                File.Delete(filePath);
            }
            catch (Exception e)
            {
                IoC.Logger.Error(e.Message);
            }
        }
    }
}
