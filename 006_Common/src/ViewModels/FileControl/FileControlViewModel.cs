using System.Windows.Input;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.ViewModels.Base;

namespace Common.ViewModels.FileControl
{
    /// <summary>
    /// Main file control view model
    /// </summary>
    public sealed class FileControlViewModel : BaseViewModel
    {
        private readonly IGoToPage goToPage;
        private bool fileControlIsOpen;
        private OpenFileControlViewModel openFileControlViewModel;
        private SaveFileControlViewModel saveFileControlViewModel;

        /// <summary>
        /// View model for the file control used to open and save file
        /// </summary>
        public FileControlViewModel(OpenFileControlViewModel openFileControlViewModel, 
            SaveFileControlViewModel saveFileControlViewModel, IGoToPage goToPage, IApplicationInformation applicationInformation)
        {
            this.goToPage = goToPage;
            OpenFileControlViewModel = openFileControlViewModel;
            SaveFileControlViewModel = saveFileControlViewModel;

            // Without a user manual, OpenUserManualCommand stays null and IsUserManualVisible
            // false, so the view must hide the button.
            if (applicationInformation.HasUserManual)
            {
                OpenUserManualCommand = new RelayCommand(goToPage.GoToUserManualPage);
                IsUserManualVisible = true;
            }
        }
        
        /// <summary>
        /// Is the file control open
        /// </summary>
        public bool FileControlIsOpen
        {
            get
            {
                // Every read of FileControlIsOpen calls IsVisble on the save panel first; its
                // result is discarded.
                SaveFileControlViewModel.IsVisble();
                return fileControlIsOpen;
            }
            set
            {
                if (fileControlIsOpen == value)
                {
                    return;
                }
                fileControlIsOpen = value;
                // Raised for the toggle command too because each read builds a new RelayCommand.
                OnPropertyChanged(nameof(ToggleFileControlCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Should the user manual button be visible
        /// </summary>
        public bool IsUserManualVisible { get; }

        /// <summary>
        /// View model for the open controls view model
        /// </summary>
        public OpenFileControlViewModel OpenFileControlViewModel
        {
            get => openFileControlViewModel;
            set
            {
                if (Equals(openFileControlViewModel, value))
                {
                    return;
                }
                openFileControlViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// View model for the save control view model
        /// </summary>
        public SaveFileControlViewModel SaveFileControlViewModel
        {
            get => saveFileControlViewModel;
            set
            {
                if (Equals(saveFileControlViewModel, value))
                {
                    return;
                }
                saveFileControlViewModel = value;
                // A new save view model changes what the FileControlIsOpen getter consults, so
                // both dependants are refreshed.
                OnPropertyChanged(nameof(FileControlIsOpen));
                OnPropertyChanged(nameof(ToggleFileControlCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Command to toggle file control
        /// </summary>
        public ICommand ToggleFileControlCommand => new RelayCommand((() => { FileControlIsOpen = !FileControlIsOpen; }));
        /// <summary>
        /// Commant to go to settings page
        /// </summary>
        public ICommand SettingsPageCommand => new RelayCommand((() => { goToPage.GoToSettingsPage(); }));
        /// <summary>
        /// Command to go to about page
        /// </summary>
        public ICommand AboutPageCommand => new RelayCommand((() => { goToPage.GoToAboutPage(); }));
        /// <summary>
        /// Command to go to user manual page
        /// </summary>
        public ICommand OpenUserManualCommand { get; }
    }
}
