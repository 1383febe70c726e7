/*
 * Maps an ApplicationPage value to its page control. The control is resolved from IoC on first
 * request, and later requests return the same instance until ClearCache empties the cache.
 */
using Common.DataModels;
using Common.Implementations;
using Common.InversionOfControl.Base;
using Common.Views;
using Domain.DataModels;
using WelveTia.Pages;
using PREFAB.Pages;
using System.Collections.Generic;
using System.Windows.Controls;

namespace WelveTia.ValueConverters {
    public class ApplicationPageHelpers : IApplicationPageHelpers {
        private readonly Dictionary<ApplicationPage, UserControl> pageCache = new Dictionary<ApplicationPage, UserControl>();

        public UserControl ToBasePage(ApplicationPage page) {
            // A cache hit skips resolution entirely, so state held by the page control persists
            // between navigations.
            if (pageCache.TryGetValue(page, out var cachedPage)) {
                return cachedPage;
            }

            UserControl newPage;
            if (page == ApplicationPage.SettingsPage) {
                newPage = IoC.Get<SettingsPage>();
            } else if (page == ApplicationPage.AboutPage) {
                newPage = IoC.Get<AboutPage>();
            } else if (page == ApplicationPage.UserManual) {
                newPage = IoC.Get<UserManualPage>();
            } else if (page == OtherApplicationPage.ProjectInformationPage) {
                newPage = IoC.Get<ProjectInformationPage>();
            } else if (page == OtherApplicationPage.Viewer3DPage) {
                newPage = IoC.Get<EyeshotPage>();
            } else if (page == OtherApplicationPage.PrintPage) {
                newPage = IoC.Get<PrintPage>();
            } else if (page == OtherApplicationPage.ExportPage) {
                newPage = IoC.Get<ExportPage>();
            } else {
                newPage = IoC.Get<ProjectInformationPage>();
            }

            // Stored under the requested key, fallback values included, so the selection runs only
            // once per key until the cache is cleared.
            pageCache[page] = newPage;

            return newPage;
        }

        /// <summary>
        /// After clearing, the next request for each page resolves it from IoC again.
        /// </summary>
        public void ClearCache() {
            pageCache.Clear();
        }
    }
}
