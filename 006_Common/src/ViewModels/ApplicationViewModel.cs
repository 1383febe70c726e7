using Common.DataModels;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.Settings;
using Common.ViewModels.Base;

namespace Common.ViewModels
{
    /// <summary>
    ///     Current view model of the application
    /// </summary>
    public sealed class ApplicationViewModel : BaseViewModel
    {
        private ApplicationPage currentPage;
        private BaseViewModel currentPageViewModel;

        /// <summary>
        ///     Gets or sets what is currently being viewed in the main window
        /// </summary>
        public ApplicationPage CurrentPage
        {
            get => currentPage;
            // Private so that page changes go through GoToPage, which runs the pre-change hook and
            // saves settings.
            private set
            {
                if (Equals(currentPage, value))
                    return;

                currentPage = value;

                OnPropertyChanged(nameof(CurrentPage));
            }
        }

        /// <summary>
        ///     What is the current view model being used
        /// </summary>
        public BaseViewModel CurrentPageViewModel
        {
            get => currentPageViewModel;
            set
            {
                if (Equals(currentPageViewModel, value))
                    return;

                currentPageViewModel = value;

                OnPropertyChanged(nameof(CurrentPageViewModel));
            }
        }


        /// <summary>
        /// Nothing happens when the page is already current unless refresh is true. The order is:
        /// pre-change hook, then save settings, then switch, so the settings of the page being left
        /// are stored.
        /// </summary>
        public void GoToPage(ApplicationPage page, bool refresh = false)
        {
            // Change PageViewModel to requested page
            if (CurrentPage != page || refresh)
            {
                // Do anything before page change
                IoC.Get<IBeforePageChange>().DoThisBeforePageChange();

                // Save Settings
                IoC.Get<IDataServiceSettings>().Save();

                // Change page
                CurrentPage = page;
                // Raised explicitly because on a refresh to the same page the setter returns early
                // and raises nothing, and views bound to CurrentPage would not rebuild.
                OnPropertyChanged(nameof(CurrentPage));
            }
        }
    }
}
