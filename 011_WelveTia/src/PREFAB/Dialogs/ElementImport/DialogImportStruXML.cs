/*
 * Reports the stages of an import workflow to a progress dialog shown from its own thread, while
 * the caller's thread does the work and calls the stage methods. Each stage is a named time
 * estimate on the view model's TimeEstimation. ReadStruXML registers three estimates at once: FEM
 * results and their conversion wait, and StruXML starts. Later methods start or finish these
 * estimates by the same string key. The load-assignment stages are registered here but not
 * started. A stopwatch started at construction gives the total time appended to the dialog
 * message, and GetViewModel exposes the view model to callers.
 */
using System;
using System.Linq;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.UnitOfWork;
using Common.ExtensionMethods;
using System.Diagnostics;

namespace PREFAB.Dialogs.ElementImport
{
    public class DialogImportStruXML
    {
        private readonly Common.ViewModels.Dialogs.ProgressBox.DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private readonly Domain.UnitOfWork.IUnitOfWork unitOfWork;

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();

        public DialogImportStruXML(Domain.UnitOfWork.IUnitOfWork unitOfWork, string title)
        {
            this.unitOfWork = unitOfWork;
            this.dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = title,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "ImportFile"
            };

            // Showing the dialog on another thread lets the constructor return immediately, so
            // stage reporting can begin while the dialog is open.
            Thread thread = new Thread(Dialog);
            thread.Start();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the measured time includes dialog
        /// startup and everything up to a Finished*Message call.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch watch = Stopwatch.StartNew();

        private void Dialog()
        {
            IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
        }

        public void SetThisThreadToBeKilledIfDialogIsCanceled(Thread thread)
        {
            dialogProgressBoxViewModel.AddThreadToKillOnFinish(thread);
        }

        public void Cancel()
        {
            dialogProgressBoxViewModel.Close();
        }

        public void ReadStruXML(long struXMLSize, long femDesignSize)
        {
            // Registering the reset first means a cancel during any following stage resets the
            // unit of work; ReadWelveTia registers the same callback.
            dialogProgressBoxViewModel.AddMethodToCallOnCancel(ResetUnitOfWork);

            // FEMResult is registered but not started here; ReadFEMDesignResults starts it and
            // FinishFEMDesignResults closes it.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("FEMResult")
                .SetObjectSize(femDesignSize).SetIterations(1)
                .ReadingMessage(defaultLanguage.Reading.UppercaseFirst() + " " +
                                importStruXMLLanguage.FEMDesignResults);

            // The conversion estimate is sized by the same femDesignSize as FEMResult, so a value
            // of 5000 sizes both. It carries no default message and is not started in this class.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("ConvertFEMResults").SetObjectSize(femDesignSize)
                .SetIterations(1).AddNoDefaultMessage();
            
            // Only StruXML is started, so it is the stage running when this method returns;
            // FinishReadStruXML closes it.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("StruXML")
                .SetObjectSize(struXMLSize)
                .SetIterations(1).ReadingMessage(importStruXMLLanguage.ReadStruXML).StartIteration("StruXML");
        }

        /// <summary>
        /// Returns the same instance that the dialog thread shows, so callers can work with the
        /// open dialog directly.
        /// </summary>
        public DialogProgressBoxViewModel GetViewModel()
        {
            return dialogProgressBoxViewModel;
        }

        public void FinishReadStruXML()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("StruXML");
        }

        private bool ResetUnitOfWork()
        {
            // Serves as a cancel callback that resets the shared unit of work and always returns
            // true.
            unitOfWork.Reset();
            return true;
        }

        public void ReadWelveTia(long size)
        {
            dialogProgressBoxViewModel.AddMethodToCallOnCancel(ResetUnitOfWork);

            // The "pfpLoad" estimate starts immediately and is closed by FinishWelveTia.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("pfpLoad").SetObjectSize(size)
                .SetIterations(1).ReadingMessage(importStruXMLLanguage.ReadWelveTiaFile).StartIteration("pfpLoad");
        }

        
        public void SavePrefabFile()
        {
            // The save stage reuses the ReadWelveTiaFile message and is sized from the unit of
            // work at the time of the call; FinishedSavingFile closes it.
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
            // Iterations are the unassigned point loads plus the unassigned cover point loads at
            // this moment; for example, 4 and 1 give 5. Unlike in the export dialog, the estimate
            // is only registered here and not started.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignPointLoads")
                .SetObjectSize(size)
                .SetIterations(unitOfWork.PointLoadRepository.GetAllLoadsNotAssignedToElement().Count() +
                               unitOfWork.CoverPointLoadRepository.GetAllLoadsNotAssignedToElement().Count())
                .ReadingMessage(importStruXMLLanguage.AssignPointLoads);
        }

        public void FinishAssigningPointLoadsStruXML()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignPointLoads");
        }

        public void AssignLineLoads(long size)
        {
            // Counts unassigned line and cover line loads in the same way as AssignPointLoads, and
            // also leaves the estimate unstarted.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignLineLoads")
                .SetObjectSize(size)
                .SetIterations(unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement().Count() +
                               unitOfWork.CoverLineLoadRepository.GetAllLoadsNotAssignedToElement().Count())
                .ReadingMessage(importStruXMLLanguage.AssignLineLoads);
        }

        public void FinishAssignLineLoads()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignLineLoads");
        }

        public void AssignSurfaceLoads(long size)
        {
            // Surface loads come from one repository only, so the iteration count is just
            // SurfaceLoadRepository's unassigned loads.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("AssignSurfaceLoads")
                .SetObjectSize(size)
                .SetIterations(unitOfWork.SurfaceLoadRepository.GetAllLoadsNotAssignedToElement().Count())
                .ReadingMessage(importStruXMLLanguage.AssignSurfaceLoads);
        }

        public void FinishAssignSurfaceLoads()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("AssignSurfaceLoads");
        }

        public void ReadFEMDesignResults()
        {
            // Starts the estimate that ReadStruXML registered under "FEMResult", so it relies on
            // ReadStruXML having run first.
            dialogProgressBoxViewModel.TimeEstimation.StartIteration("FEMResult");
        }

        public void FinishFEMDesignResults()
        {
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("FEMResult");
        }
      
        
        public void FinishedReadingMessage()
        {
            // The stopwatch is stopped and never restarted, so calling FinishedSavingMessage
            // afterwards reports the same elapsed time.
            watch.Stop();
            // A custom TimeSpan format needs the escaped colons; an elapsed time of 3725 seconds
            // gives "01:02:05".
            var elapsedTimeToString = watch.Elapsed.ToString(@"hh\:mm\:ss");
            ((MessageBoxDialogViewModel)dialogProgressBoxViewModel).MessageStringBuilder.AppendLine().AppendLine(
                importStruXMLLanguage.TotalImportingTime + ": " + elapsedTimeToString);
        }
        public void FinishedSavingMessage()
        {
            // Same steps as FinishedReadingMessage, but labels the time as the total saving time.
            watch.Stop();
            var elapsedTimeToString = watch.Elapsed.ToString(@"hh\:mm\:ss");
            ((MessageBoxDialogViewModel)dialogProgressBoxViewModel).MessageStringBuilder.AppendLine().AppendLine(
                importStruXMLLanguage.TotalSavingTime + ": " + elapsedTimeToString);
        }
    }
}
