using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Language.ImportStruXML;
using Domain.UnitOfWork;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
    /// <summary>
    /// Drives the progress dialog while the analysis results are converted into dimension results.
    /// An open "ImportFile" dialog (the import's) is reused, so the conversion reports into it;
    /// otherwise (Calculate) a dialog of that name is opened.
    /// </summary>
    public class DialogImportPREFABResults
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly DialogProgressBoxViewModel dialogProgressBoxViewModel;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public DialogImportPREFABResults(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("ImportFile");
            if (dialogProgressBoxViewModel != null)
            {
                return;
            }

            dialogProgressBoxViewModel = new DialogProgressBoxViewModel
            {
                Title = importStruXMLLanguage.ConvertingFEMResultsTitle,
                CancelText = defaultLanguage.Cancel,
                DialogWindowName = "ImportFile"
            };

            // The dialog runs on its own thread so the caller's thread stays free to do the work
            // it reports on.
            Thread thread = new Thread(() => IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel));
            thread.Start();
        }

        /// <summary>
        /// The conversion thread is killed if the dialog is cancelled.
        /// </summary>
        public void SetImportThread(Thread thread)
        {
            dialogProgressBoxViewModel.AddThreadToKillOnFinish(thread);
        }

        /// <summary>
        /// Starts the conversion's estimate, sized like the project.
        /// </summary>
        public void ConvertingFEMResults()
        {
            dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("DimensionResults")
                .SetObjectSize(unitOfWork.Size)
                .SetIterations(1).ReadingMessage(importStruXMLLanguage.SimplifyingFEMResults).StartIteration("DimensionResults");
        }

        /// <summary>
        /// The problems found are written into the dialog under their title and logged as errors.
        /// </summary>
        public void ShowError(string title, StringBuilder message)
        {
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine(title).Append(message);
            IoC.Logger.Error(title, new Exception(message.ToString()));
        }

        /// <summary>
        /// Finishes the estimates, turns the cancel button into OK and adds the time the
        /// conversion took.
        /// </summary>
        public void FinishedReadingMessage()
        {
            watch.Stop();
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("DimensionResults");
            dialogProgressBoxViewModel.TimeEstimation.FinishAllEstimations();
            dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
            dialogProgressBoxViewModel.MessageStringBuilder.AppendLine().AppendLine(
                importStruXMLLanguage.TotalCalculationTime + ": " + watch.Elapsed.ToString(@"hh\:mm\:ss"));
        }
    }
}
