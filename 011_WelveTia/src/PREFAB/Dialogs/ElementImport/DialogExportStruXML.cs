/*
 * Reports the stages of an export workflow to a progress dialog that runs on its own thread, while
 * the caller's thread does the work and calls the stage methods. The constructor builds a
 * DialogProgressBoxViewModel and shows it from a new thread. Each stage registers a named time
 * estimate on the view model's TimeEstimation, and a matching Finish method closes it by the same
 * string key, so the strings in each pair must agree. A stopwatch started at construction supplies
 * the total time that is appended to the dialog's message.
 */
using System;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.UnitOfWork;
using Common.ExtensionMethods;
using System.Diagnostics;
using System.Linq;

namespace PREFAB.Dialogs.ElementImport
{
    public class DialogExportStruXML
    {
        private readonly Common.ViewModels.Dialogs.ProgressBox.DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;

        /// <summary>
        /// Language objects supply the localized texts for the cancel button and for each stage
        /// message.
        /// </summary>
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();

        public DialogExportStruXML(Domain.UnitOfWork.IUnitOfWork unitOfWork, string title)
        {
            this.unitOfWork = unitOfWork;
            this.dialogProgressBoxViewModel = new DialogProgressBoxViewModel()
            {
                Title = title,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "ExportStruXML"
            };

            // Showing the dialog from a separate thread lets the constructor return at once, so
            // the caller can start reporting stages while the dialog is up.
            Thread thread = new Thread(Dialog);
            thread.Start();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so timing begins at construction,
        /// before the dialog thread starts, and runs until one of the Finished*Message methods
        /// stops it.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch watch = Stopwatch.StartNew();
        
        private void Dialog()
        {
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        public void SetThisThreadToBeKilledIfDialogIsCanceled(Thread thread)
        {
            // Only registers the caller's worker thread through AddThreadToKillOnFinish; the view
            // model decides when to act on it.
            dialogProgressBoxViewModel.AddThreadToKillOnFinish(thread);
        }

        public void Cancel()
        {
            dialogProgressBoxViewModel.Close();
        }

        public void ReadStruXML(int elementCount)
        {
            // Registers the "ExportStruXML" estimate with one iteration per element, so an
            // elementCount of 40 gives 40 iterations, but does not start it; FinishReadStruXML
            // closes it by the same key.
            dialogProgressBoxViewModel.TimeEstimation
                .AddNewTimeEstimates("ExportStruXML")
                .SetObjectSize(unitOfWork.Size).SetIterations(elementCount)
                .ReadingMessage(defaultLanguage.Reading.UppercaseFirst() + " " + importStruXMLLanguage.FEMDesignResults);
        }

        /// <summary>
        /// Finishes the "ExportStruXML" estimate added by ReadStruXML.
        /// </summary>
        public void FinishReadStruXML()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("ExportStruXML");
        }

        private bool ResetUnitOfWork()
        {
            // Serves as a cancel callback: canceling the dialog resets the shared unit of work,
            // and the method always returns true.
            unitOfWork.Reset();
            return true;
        }

        public void ReadWelveTia(long size, string message)
        {
            // The reset is registered before the load estimate starts, so a cancel during the load
            // resets the unit of work.
            dialogProgressBoxViewModel.AddMethodToCallOnCancel(ResetUnitOfWork);

            // Unlike ReadStruXML, this estimate is started right away; FinishWelveTia closes
            // "pfpLoad".
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("pfpLoad").SetObjectSize(size)
                .SetIterations(1).ReadingMessage(message).StartIteration("pfpLoad");
        }

        public void SavePrefabFile()
        {
            // Sized from the unit of work at the moment of saving; FinishedSavingFile closes
            // "pfpSave".
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("pfpSave").SetObjectSize(unitOfWork.Size)
                .SetIterations(1).ReadingMessage(importStruXMLLanguage.ReadWelveTiaFile).StartIteration("pfpSave");
        }

        public void FinishedSavingFile()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("pfpSave");
        }

        public void FinishWelveTia()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("pfpLoad");
        }
        
        public void AssignPointLoads(long size)
        {
            // Iterations are the unassigned point loads plus the unassigned cover point loads,
            // counted at this call; for example, 3 and 2 give 5. Loads added later do not change
            // the count.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignPointLoads")
                .SetObjectSize(size)
                .SetIterations(unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement().Count() +
                               unitOfWork.CoverPointLoadRepository.GetAllLoadsNotAssignedToElement().Count())
                .ReadingMessage(importStruXMLLanguage.AssignPointLoads).StartIteration("AssignPointLoads");
        }

        public void FinishAssigningPointLoadsStruXML()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignPointLoads");
        }

        public void AssignLineLoads(long size)
        {
            // Same scheme as AssignPointLoads, using line and cover line loads;
            // FinishAssignLineLoads closes it.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignLineLoads")
                .SetObjectSize(size)
                .SetIterations(unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement().Count() +
                               unitOfWork.CoverLineLoadRepository.GetAllLoadsNotAssignedToElement().Count())
                .ReadingMessage(importStruXMLLanguage.AssignLineLoads).StartIteration("AssignLineLoads");
        }

        public void FinishAssignLineLoads()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignLineLoads");
        }

        /// <summary>
        /// Registers "FEMResult", sized from the current model, and starts it at once.
        /// </summary>
        public void ReadFEMDesignResults()
        {
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("FEMResult").SetObjectSize(unitOfWork.Size)
                .SetIterations(1).ReadingMessage(defaultLanguage.Reading.UppercaseFirst() + " " + importStruXMLLanguage.FEMDesignResults).StartIteration("FEMResult");
        }

        public void FinishFEMDesignResults()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("FEMResult");
        }


        public void FinishedReadingMessage()
        {
            // Stopping ends the timing begun at construction. The stopwatch is never restarted, so
            // a later call to FinishedSavingMessage reports the same elapsed time.
            watch.Stop();
            // The colons must be escaped in a custom TimeSpan format; 75 seconds gives "00:01:15".
            var elapsedTimeToString = watch.Elapsed.ToString(@"hh\:mm\:ss");
            ((MessageBoxDialogViewModel)dialogProgressBoxViewModel).MessageStringBuilder.AppendLine().AppendLine(
                importStruXMLLanguage.TotalImportingTime + ": " + elapsedTimeToString);
        }
        public void FinishedSavingMessage()
        {
            // Works like FinishedReadingMessage, but labels the time as the total saving time.
            watch.Stop();
            var elapsedTimeToString = watch.Elapsed.ToString(@"hh\:mm\:ss");
            ((MessageBoxDialogViewModel)dialogProgressBoxViewModel).MessageStringBuilder.AppendLine().AppendLine(
                importStruXMLLanguage.TotalSavingTime + ": " + elapsedTimeToString);
        }
    }
}
