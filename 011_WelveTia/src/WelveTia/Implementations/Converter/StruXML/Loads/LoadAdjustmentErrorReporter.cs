/*
 * Collects line-load equilibrium messages in one message-box view model and shows them in a
 * dialog. Each report either opens the dialog at once or waits for ShowAccumulatedErrors,
 * depending on ShowImmediately. That flag is false until a caller sets it, so reports pile up by
 * default. Showing clears the text, so each dialog holds only the messages gathered since the last
 * one.
 */
using System;
using System.Linq;
using Common.Dialogs;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.StruXML.Loads;
using Domain.Language.EyeshotPage;
using Domain.Language.ExportPage;
using Domain.Language.KeyWords;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
    public class LoadAdjustmentErrorReporter : ILoadAdjustmentErrorReporter
    {
        private readonly KeyWordsLanguage keyWordsLanguage = new();
        private readonly EyeshotPageLanguage eyeshotPageLanguage = new();
        private readonly ExportPageLanguage exportPageLanguage = new();
        private readonly MessageBoxDialogViewModel errorDialogViewModel = new();

        public bool ShowImmediately { get; set; }

        public void ReportEquilibriumError(Guid loadGuid, string elementName)
        {
            // Each message ends with a newline, so a batch shows one error per line.
            errorDialogViewModel.MessageStringBuilder.Append($"{keyWordsLanguage.LineLoad} {{{loadGuid}}} {eyeshotPageLanguage.LargeCoverError2} {elementName} {exportPageLanguage.EquilibriumErrorAfterAdjustment}.\n");
            if (ShowImmediately)
            {
                ShowAccumulatedErrors();
            }
        }

        public void ShowAccumulatedErrors()
        {
            // With no messages, no dialog opens and nothing is cleared.
            if (!errorDialogViewModel.MessageStringBuilder.Text.Any())
            {
                return;
            }

            new DialogMessageBox().ShowDialog(errorDialogViewModel);
            // Clearing only after the dialog closes keeps the next batch from repeating these
            // messages.
            errorDialogViewModel.MessageStringBuilder.Clear();
        }
    }
}
