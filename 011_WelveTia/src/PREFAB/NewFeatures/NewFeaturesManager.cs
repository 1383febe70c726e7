/*
 * Decides at startup whether to show the what's-new slide show, and records the version that was
 * opened. ShowNewFeaturesDialog gathers slides from registered INewFeatures, opens a dialog after
 * an upgrade or while the show flag is set, then stores the current version. The dialog's buttons
 * call back here to save the do-not-show choice or export the collected slides to PDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.Dialogs.Save;
using Common.ViewModels.Pages;
using Domain.Language.NewFeatures;
using Domain.UnitOfWork;
using PREFAB.Print.SlideShow;

namespace PREFAB.NewFeatures
{
    public class NewFeaturesManager
    {
        private readonly IUnitOfWork unitOfWork = IoC.Get<IUnitOfWork>();
        private readonly IApplicationInformation applicationInformation = IoC.Get<IApplicationInformation>();
        private readonly IUIManager uiManager = IoC.Get<IUIManager>();

        private readonly NewFeaturesLanguage newFeaturesLanguage = new NewFeaturesLanguage();
        /// <summary>
        /// ShowNewFeaturesDialog sets this, and the PDF export reads it; the export is reachable
        /// only from the dialog opened after it is set.
        /// </summary>
        private SlideShowViewModel newFeaturesSlideShowViewModel;

        internal void ShowNewFeaturesDialog()
        {
            var currentPrefabVersion = new Version(applicationInformation.Version);
            var lastUsedPrefabVersion = new Version(unitOfWork.PrefabSettingsRepository.GetLastOpenedPrefabVersion());

            newFeaturesSlideShowViewModel = GetNewFeaturesSlideShowViewModel();
            // With no slides to show, the current version is still recorded, so the next check
            // starts from it.
            if (!newFeaturesSlideShowViewModel.Slides.Any()) { Close(); return; }

            var showDoNotShowAgainButton = unitOfWork.PrefabSettingsRepository.GetShowNewFeaturesDialog();
            // Both sides are evaluated: the dialog opens after an upgrade, or on any start while
            // the stored flag is true.
            if (currentPrefabVersion > lastUsedPrefabVersion | showDoNotShowAgainButton)
            {
                // Show Dialog if Do Not Show Again is False
                unitOfWork.PrefabSettingsRepository.SetShowNewFeaturesDialog(true);
                // The flag has just been reset to true, so an upgrade re-enables the dialog even
                // after an earlier Do Not Show Again. It stays true on later starts until that
                // button sets it back to false.
                uiManager
                    .NewSlideShowDialog()
                    .AddSlides(newFeaturesSlideShowViewModel)
                    .Title(newFeaturesLanguage.NewFeatures)
                    .AddDoNotShowButton()
                    .Command(DoNotShowCommand)
                    .AddDownloadAsPdfButton()
                    .Command(ExportToPdfCommand)
                    .ShowDialog();
            }

            Close();
        }

        private void Close()
        {
            unitOfWork.PrefabSettingsRepository.SetLastOpenedPrefabVersion(applicationInformation.Version);
            unitOfWork.PrefabSettingsRepository.Save();
        }

        private void DoNotShowCommand()
        {
            unitOfWork.PrefabSettingsRepository.SetShowNewFeaturesDialog(false);
            unitOfWork.PrefabSettingsRepository.Save();
        }

        private void ExportToPdfCommand()
        {
            var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
            {
                Filters = new List<SupportedFile>
                {
                    new SupportedFile
                    {
                        Name = "PDF",
                        Extensions = new List<string> { "PDF" }
                    }
                }
            });
            // A blank path ends the export without writing anything.
            if (string.IsNullOrWhiteSpace(path)) { return; }

            try
            {
                new SlideShowToPdf(newFeaturesSlideShowViewModel.Slides, IoC.Get<IApplicationInformation>().Version).PrintThread(path); 
            }
            catch
            {
                MessageBox.Show("File is already open. Please close it and try again.");
            }
        }

        private SlideShowViewModel GetNewFeaturesSlideShowViewModel()
        {
            var newFeatures = IoC.GetAll<INewFeatures>()
                .Where(IsNewFeaturesNewerThanCurrent)
                .ToList();

            // Example: last opened is 24.0.8, and 24.0.5, 24.0.8 and 25.0.2 are registered. The
            // filter above keeps 24.0.8 and 25.0.2, and this step drops 24.0.8, leaving 25.0.2. A
            // single match, such as 24.0.8 alone, is kept.
            if (1 < newFeatures.Count)
            {
                newFeatures = newFeatures
                    .Where(x => new Version(unitOfWork.PrefabSettingsRepository.GetLastOpenedPrefabVersion()) < 
                                new Version(x.VersionNumber))
                    .ToList();
            }

            return new SlideShowViewModel(newFeatures.SelectMany(x => x.SlideShowViewModel.Slides).ToList());
        }

        private bool IsNewFeaturesNewerThanCurrent(INewFeatures newFeatures)
        {
            return new Version(unitOfWork.PrefabSettingsRepository.GetLastOpenedPrefabVersion()) <=  
                   new Version(newFeatures.VersionNumber);
        }
    }
}
