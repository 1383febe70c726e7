/*
 * Asks the user what to do with open work after the license is lost. Save and Save As call the
 * save-file service. A successful save shows an application-closes message and shuts the
 * application down. A failed save shows the same dialog again through recursion. Close shuts down
 * immediately, and any other response returns without action.
 */
using System.Threading.Tasks;
using System.Windows;
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.Language.Dialogs;
using Common.Services;
using Common.ViewModels.Dialogs.SaveOpenFile;
using Common.ViewModels.Dialogs.MessageBox;

namespace Domain.License
{
    public class LicenseLostSaveService : ILicenseLostSaveService
    {        
        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();        
        private readonly ISaveFileService saveFileService;
        
        public LicenseLostSaveService(ISaveFileService saveFileService)
        {
            this.saveFileService = saveFileService;
        }
        
        /// <summary>
        /// The returned value is the choice made in the first dialog; responses from any re-prompts
        /// are discarded.
        /// </summary>
        public async Task<SaveOpenFileResponse> PromptUser()
        {
            var response = ShowDialogForSave();

            if (response == SaveOpenFileResponse.Save)
            {
                var success = await saveFileService.SaveFile();

                await HandleUserInput(success);
            }
            else if (response == SaveOpenFileResponse.SaveAs)
            {
                var success = await saveFileService.SaveFileAs();

                await HandleUserInput(success);
            }
            else if (response == SaveOpenFileResponse.Close)
            {
                CloseApplication();
            }

            return response;
        }

        private SaveOpenFileResponse ShowDialogForSave()
        {
            var requestDialog = new SaveOpenFileDialogViewModel
            {
                Title = dialogsLanguage.SaveOpenFileNoLicenseTitle
            };

            requestDialog.MessageStringBuilder.Append(dialogsLanguage.SaveOpenFileNoLicenseText);

            // The response from this dialog selects the branch taken in PromptUser.
            return IoC.UI.ShowSaveFileOpenDialogMessageThreadSafe(requestDialog);
        }

        private async Task HandleUserInput(bool success)
        {
            if (success)
            {
                // The message appears before shutdown, so the user sees why the application
                // closes.
                ShowApplicationClosesDialogue();

                CloseApplication();
            }
            else
            {
                // A save that reports failure reopens the whole dialog, so the user can pick
                // again, for example Save As or Close.
                await PromptUser();
            }
        }

        private void CloseApplication()
        {
            // Dispatcher.Invoke runs Shutdown on the application's dispatcher thread and blocks
            // the caller until it has run.
            Application.Current.Dispatcher.Invoke(() =>
            {
                    Application.Current.Shutdown();
            });
        }

        private void ShowApplicationClosesDialogue()
        {
            var messageBoxDialogViewModel = new MessageBoxDialogViewModel
            {
                Title = dialogsLanguage.ApplicationClosesTitle,
            };

            messageBoxDialogViewModel.MessageStringBuilder.Append(dialogsLanguage.ApplicationClosesText);

            IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel);
        }
    }
}
