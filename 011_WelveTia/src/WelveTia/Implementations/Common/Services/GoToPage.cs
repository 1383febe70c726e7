using Common.DataModels;
using Common.Implementations;
using Common.InversionOfControl;
using Common.ViewModels;

namespace WelveTia.Implementations.Common.Services
{
    /// <summary>
    /// Navigates the main window. A refresh drops the cached pages, so the current page is built
    /// again from the data that is loaded now.
    /// </summary>
    public class GoToPage : IGoToPage
    {
        private readonly ApplicationViewModel applicationViewModel;
        private readonly IApplicationPageHelpers applicationPageHelpers;

        public GoToPage(ApplicationViewModel applicationViewModel, IApplicationPageHelpers applicationPageHelpers)
        {
            this.applicationViewModel = applicationViewModel;
            this.applicationPageHelpers = applicationPageHelpers;
        }

        public void RefreshPage()
        {
            applicationPageHelpers.ClearCache();
            applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
        }

        public void GoToSettingsPage() => applicationViewModel.GoToPage(ApplicationPage.SettingsPage);

        public void GoToAboutPage() => applicationViewModel.GoToPage(ApplicationPage.AboutPage);

        public void GoToUserManualPage() => applicationViewModel.GoToPage(ApplicationPage.UserManual);
    }
}
