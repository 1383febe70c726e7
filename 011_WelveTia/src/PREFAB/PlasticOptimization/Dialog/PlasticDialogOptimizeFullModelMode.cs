/*
 * Drives the shared progress dialog for a full-model plastic optimization run.
 * AddProgressEstimation reuses the dialog registered under the window name "ImportFile" or creates
 * one and shows it on a new thread. It then appends a start message, registers a cancel callback
 * that clears all dimension results, and sets up two time estimates: the whole run, with one
 * iteration per load combination from GetAllCalculatedInFemDesign, and a one-step setup estimate
 * started at once. StartIteration ends setup and starts the run estimate; FinishProgress ends it
 * and relabels the cancel button. The three calls must come in that order.
 */
using System;
using System.Linq;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.PlasticOptimization;
using Domain.UnitOfWork;
using JetBrains.Annotations;

namespace PREFAB.PlasticOptimization.Dialog
{
    public class PlasticDialogOptimizeFullModelMode : IPlasticDialogOptimizationProgress
    {
        /// <summary>
        /// Supplies the model size, the load combination count and the result repository cleared on
        /// cancel.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PlasticOptimizationLanguage plasticOptimizationLanguage = new PlasticOptimizationLanguage();

        public PlasticDialogOptimizeFullModelMode(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddProgressEstimation()
        {

            // Looked up by the same window name given to a new dialog below, so an already
            // registered dialog is reused instead of opening a second one.
            DialogProgressBoxViewModel dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile");
            if (dialogProgressBoxViewModel == null)
            {
                dialogProgressBoxViewModel = new DialogProgressBoxViewModel
                {
                    Title = plasticOptimizationLanguage.DialogTitle,
                    MessageTime = plasticOptimizationLanguage.MessageTime,
                    CancelText = defaultLanguage.Cancel,
                    DialogWindowName = "ImportFile",
                };

                // Showing the dialog on its own thread lets this method return at once and
                // continue setting up estimates on the returned view model.
                Thread threadShowWindow = new Thread(() =>
                {
                    IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
                });
                threadShowWindow.Start();

            }


            dialogProgressBoxViewModel.MessageStringBuilder
                                .AppendLine()
                                .AppendLine(plasticOptimizationLanguage.StartingPlasticCalculation);
            // On cancel, every stored dimension result is removed.
            dialogProgressBoxViewModel.AddMethodToCallOnCancel(ClearResults);

            // Example: 12 load combinations give 12 iterations for the run estimate.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("PlasticFullModel")
                                .SetObjectSize(unitOfWork.Size)
                                .SetIterations(unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Count())
                                .AddNoDefaultMessage();
            // Single-iteration estimate started immediately, so it covers the time until
            // StartIteration finishes it.
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("SetupPlasticElements")
                                .SetObjectSize(unitOfWork.Size)
                                .SetIterations(1)
                                .ReadingMessage(plasticOptimizationLanguage.ConnectingElements)
                                .StartIteration("SetupPlasticElements");
        }

        /// <summary>
        /// GetViewModel expects the dialog registered by AddProgressEstimation, so this must follow
        /// it.
        /// </summary>
        public void StartIteration()
        {
            var dialogProgressBoxViewModel = GetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("SetupPlasticElements");
            dialogProgressBoxViewModel.TimeEstimation.StartIteration("PlasticFullModel");
        }

        public void FinishProgress()
        {
            var dialogProgressBoxViewModel = GetViewModel();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("PlasticFullModel");
            // Once the work is done, the cancel button shows the upper-case OK text.
            dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
            dialogProgressBoxViewModel.TimeEstimation.FinishAllEstimations();
        }

        private bool ClearResults()
        {
            unitOfWork.DimensionResultRepository.RemoveAll();
            return true;
        }

        [NotNull]
        private static DialogProgressBoxViewModel GetViewModel()
        {
            // Marked NotNull, so callers rely on AddProgressEstimation having registered the
            // dialog under this name first.
            return IoC.UI.GetProgressDialogViewModel("ImportFile");
        }
    }
}
