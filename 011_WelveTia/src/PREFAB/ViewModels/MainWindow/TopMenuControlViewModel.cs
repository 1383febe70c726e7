/*
 * Backs the top menu. Its commands navigate to pages through the application view model or import
 * a StruXML file through IoC, and its flags drive what the menu shows. A background worker started
 * in the constructor loops every 100 ms until cancelled. It runs a license check every 100 passes
 * and, outside view mode, refreshes the import button's visibility from the FEM-Design file
 * selection. License events set the license, view-mode and student flags on the UI dispatcher, and
 * Dispose stops the worker and unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Common.DataModels;
using Common.FileManagement;
using Common.Implementations.License;
using Common.Interfaces.License;
using Common.InversionOfControl.Base;
using Common.ViewModels;
using Common.ViewModels.Base;
using Domain.DataModels;
using Domain.File.IO;
using PREFAB.StruXML;

namespace PREFAB.ViewModels.MainWindow
{
    public class TopMenuControlViewModel : BaseViewModel, IDisposable
    {
        private readonly ApplicationViewModel applicationViewModel;
        private readonly IFileLocations fileLocations;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly FEMDesignFileSelection femDesignFileSelection;
        private readonly ILicenseActivationNotifier licenseActivationNotifier;
        private BackgroundWorker backgroundWorker;

        private bool isViewMode;
        private bool isStudentVersion;
        private bool noLicense;

        /// <summary>
        /// Leaves every dependency null and starts no worker.
        /// </summary>
        protected TopMenuControlViewModel()
        {
        }

        public TopMenuControlViewModel(ApplicationViewModel applicationViewModel,
            IFileLocations fileLocations,
            IDefaultFileLocations defaultFileLocations,
            FEMDesignFileSelection femDesignFileSelection,
            ILicenseActivationNotifier licenseActivationNotifier)
        {
            this.applicationViewModel = applicationViewModel;
            this.fileLocations = fileLocations;
            this.defaultFileLocations = defaultFileLocations;
            this.femDesignFileSelection = femDesignFileSelection;
            this.licenseActivationNotifier = licenseActivationNotifier;
            // Removed again in Dispose.
            this.licenseActivationNotifier.LicenseChanged += OnLicenseActivation;
            // The worker starts at once, before any license event. Its first passes therefore see
            // NoLicense and IsViewMode both false.
            SetupBackgroundWorker();
        }

        public ICommand ProjectInformationPageCommand => 
            new RelayCommand(() => NavigateTo(OtherApplicationPage.ProjectInformationPage));

        public ICommand Viewer3DPageCommand => 
            new RelayCommand(() => NavigateTo(OtherApplicationPage.Viewer3DPage));

        public ICommand ExportPageCommand => 
            new RelayCommand(() => NavigateTo(OtherApplicationPage.ExportPage));

        public ICommand PrintPageCommand => 
            new RelayCommand(() => NavigateTo(OtherApplicationPage.PrintPage));

        /// <summary>
        /// The path is read from fileLocations and IImport is resolved from IoC each time the
        /// command runs.
        /// </summary>
        public ICommand ImportFEMDesign => 
            new RelayCommand(() => IoC.Get<IImport>().ImportFile(fileLocations.GetStruXMLPath()));

        private bool isVisibleImportFEMDesign = true;
        public bool IsVisibleImportFEMDesign
        {
            get => isVisibleImportFEMDesign;
            set
            {
                if (isVisibleImportFEMDesign == value)
                {
                    return;
                }

                isVisibleImportFEMDesign = value;
                OnPropertyChanged(nameof(IsVisibleImportFEMDesign));
            }
        }

        public bool IsViewMode
        {
            get => isViewMode;
            set
            {
                if (isViewMode == value)
                {
                    return;
                }

                isViewMode = value;
                OnPropertyChanged(nameof(IsViewMode));
            }
        }

        public bool IsStudentVersion
        {
            get => isStudentVersion;
            set
            {
                if (isStudentVersion == value)
                {
                    return;
                }

                isStudentVersion = value;
                OnPropertyChanged(nameof(IsStudentVersion));
            }
        }

        public bool NoLicense
        {
            get => noLicense;
            set
            {
                if (noLicense == value)
                {
                    return;
                }

                noLicense = value;
                OnPropertyChanged(nameof(NoLicense));
            }
        }

        private void NavigateTo(ApplicationPage page)
        {
            applicationViewModel.GoToPage(page, false);
        }

        private void SetupBackgroundWorker()
        {
            // Cancellation support lets Dispose stop the loop, and ReportProgress throws unless
            // WorkerReportsProgress is true.
            backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };

            backgroundWorker.DoWork += MonitorFEMDesignStatus;
            backgroundWorker.RunWorkerAsync();
        }

        public void Dispose()
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
            {
                // CancelAsync only sets CancellationPending. The loop sees it at its next check,
                // after up to 100 ms, or after the long sleep in PerformLicenseCheck.
                backgroundWorker.CancelAsync();
            }
            backgroundWorker?.Dispose();
            licenseActivationNotifier.LicenseChanged -= OnLicenseActivation;
        }

        private void MonitorFEMDesignStatus(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;

            int checkCounter = 0;

            while (!worker.CancellationPending)
            {
                // Checks on the first pass and then on every 100th pass; with 100 ms sleeps that
                // is roughly every 10 seconds, plus time spent in the checks.
                if (checkCounter % 100 == 0)
                {
                    PerformLicenseCheck();
                }

                // Runs on the worker thread, so these property changes are raised off the UI
                // thread.
                if (!IsViewMode)
                {
                    IsVisibleImportFEMDesign = femDesignFileSelection.AnyFilesCalculated();
                    worker.ReportProgress(0);
                }

                checkCounter++;
                Thread.Sleep(100);
            }
        }

        private void PerformLicenseCheck()
        {
            // Without a license the import button is hidden, then this thread sleeps 300000 ms
            // (five minutes) without checking the loop or cancellation.
            if (NoLicense)
            {
                ApplyViewModeRestrictions();
                Thread.Sleep(300000);
                return;
            }

            // With a license the restriction applies only in view mode; otherwise the loop's own
            // refresh sets visibility.
            if (!IsViewMode)
                return;

            ApplyViewModeRestrictions();
        }

        private void ApplyViewModeRestrictions()
        {
            IsVisibleImportFEMDesign = false;
        }

        private void OnLicenseActivation(object sender, LicenseActivationEventArgs args)
        {
            // Without a current application the event is ignored and no flags change.
            var dispatcher = Application.Current?.Dispatcher;

            if (dispatcher == null)
            {
                return;
            }

            // Invoke blocks until the UI thread has set all three flags, so the check below reads
            // the updated IsViewMode.
            dispatcher.Invoke(() =>
            {
                NoLicense = !args.IsActiveLicense;
                IsViewMode = args.IsViewMode;
                IsStudentVersion = args.IsEducational;
            });

            // Runs on the event's thread, not the dispatcher, and only when no default file path
            // is set and view mode is off.
            if (string.IsNullOrEmpty(defaultFileLocations.FilePath) && !IsViewMode)
            {
                IsVisibleImportFEMDesign = femDesignFileSelection.AnyFilesCalculated();
            }
        }
    }
}
