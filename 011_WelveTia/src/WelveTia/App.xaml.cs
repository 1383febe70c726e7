/*
 * Starts the WPF program: it binds services in the IoC kernel, creates the settings folder, sets
 * up a rolling log file, loads the settings, starts the licence system and only then opens the
 * main window. The shutdown mode moves from explicit shutdown to main-window close once the
 * licence check passes. When the settings switch the licence system type, the current licence
 * system is closed, the new type is bound, and the new one is initialised.
 */
using System;
using System.IO;
using System.Windows;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.Services.Settings;
using Common.ViewModels.Pages;
using Domain.License;
using PREFAB;
using PREFAB.FileWatch;
using PREFAB.NewFeatures;

namespace WelveTia
{
    public partial class App : Application
    {
        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The licence dialogs may show before the main window; only an explicit shutdown ends
            // the program until the main window is up.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // All bindings must exist before the first IoC.Get below; the UI manager is added
            // afterwards as a singleton.
            CompositionRoot.Bind();
            CompositionRoot.BindViews();
            IoC.Kernel.Bind<IUIManager>().To<UIManager>().InSingletonScope();
            var defaultFileLocations = IoC.Get<IDefaultFileLocations>();
            Directory.CreateDirectory(defaultFileLocations.OtherSettingsPathDirectoryPath);
            ConfigureLog4Net(defaultFileLocations.LoggerPath);
            IoC.Logger.Info("PREFAB starting...");

            // The settings view model applies the saved theme and language as it loads them.
            var settingsViewModel = IoC.Get<SettingsViewModel>();
            // The old licence system is closed before rebinding, because Current returns the newly
            // bound system once BindLicenseSystem has run.
            settingsViewModel.LicenseSystemTypeChanged += async (sender, licenseSystemType) =>
            {
                await IoC.Get<ILicenseSystemAccessor>().Current.CloseAsync();
                CompositionRoot.BindLicenseSystem(licenseSystemType);
                await IoC.Get<ILicenseSystemAccessor>().Current.InitAsync();
            };

            // Without a licence the licence system shows its retry dialog and shuts the program
            // down.
            CompositionRoot.BindLicenseSystem(IoC.Get<IDataServiceSettings>().GetLicenseSystemType());
            // A failed start needs an explicit Shutdown, since the explicit shutdown mode would
            // otherwise keep the process alive with no window.
            if (!await IoC.Get<ILicenseSystemAccessor>().Current.InitAsync())
            {
                Shutdown();
                return;
            }

            IoC.Get<WatchFEMDesignCalculation>().SetFEMDesignCalculationWatch();
            MainWindow = new MainWindow();
            // From here on, closing the main window ends the program.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
            new NewFeaturesManager().ShowNewFeaturesDialog();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Logger is checked for null, so a missing logger does not stop the exit.
            IoC.Logger?.Info("PREFAB exiting.");
            base.OnExit(e);
        }

        private static void ConfigureLog4Net(string logFilePath)
        {
            var logDir = Path.GetDirectoryName(logFilePath);
            if (logDir != null && !Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            // log4net is configured in code on the default repository's root logger rather than
            // from a configuration file.
            var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();
            var layout = new log4net.Layout.PatternLayout
            {
                ConversionPattern = "%date [%thread] %-5level %logger - %message%newline"
            };
            layout.ActivateOptions();

            // The log rolls by size: at 10 MB the file is moved to a backup and a new one started
            // under the same name, keeping five backups, about 60 MB at most.
            var appender = new log4net.Appender.RollingFileAppender
            {
                File = logFilePath,
                AppendToFile = true,
                RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 5,
                MaximumFileSize = "10MB",
                StaticLogFileName = true,
                Layout = layout
            };
            appender.ActivateOptions();

            hierarchy.Root.AddAppender(appender);
            hierarchy.Root.Level = log4net.Core.Level.Debug;
            // Marks the repository as configured so loggers write through the root appender.
            hierarchy.Configured = true;
        }
    }
}
