/*
 * Shows a signed-out notice in a loop until the user makes a choice that resolves it. Retry ends
 * the loop only once the user is logged in again. Sign in reinitializes the current license
 * system, and Close shuts the application down.
 */
using Common.Models;
using System.Windows;
using Common.InversionOfControl.Base;
using Common.Language.Dialogs;
using Common.Language.MainWindow;
using Common.Language.Default;
using Common.ViewModels.Dialogs.VerifyCancelBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.Enum;

namespace Domain.License
{
    public class SignedOutDialogService : ISignedOutDialogService
    {
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MainWindowLanguage mainWindowLanguage = new MainWindowLanguage();

        public SignedOutDialogService(ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it; control returns to them at
        /// the InitAsync await.
        /// </summary>
        public async void PromptUser(IAuth0User user)
        {
            do
            {
                var requestDialog = new VerifyCancelBoxDialogViewModel
                {
                    Title = dialogsLanguage.LogoutNotificationTitle,
                    VerifyText = defaultLanguage.Retry,
                    RejectText = dialogsLanguage.SignInButtonText,
                    CancelText = mainWindowLanguage.Close
                };

                requestDialog.MessageStringBuilder.Append(dialogsLanguage.LogoutNotificationText);

                // Yes, No and Cancel map to the Retry, sign-in and Close buttons set on the
                // dialog.
                var result = IoC.UI.ShowVerifyCancelMessage(requestDialog);

                switch (result)
                {
                    // Retry while the user is still logged out matches no case, so the loop shows
                    // the dialog again; any unmatched result does the same.
                    case YesNoCancel.Yes when user.LoggedIn:
                        return;
                    case YesNoCancel.No:
                        await licenseSystemAccessor.Current.InitAsync();
                        return;
                    case YesNoCancel.Cancel:
                        // Shutdown is called directly on the current thread here, unlike the
                        // dispatcher-invoked shutdowns in the other license dialogs.
                        Application.Current.Shutdown();
                        return;
                }
            }
            while (true);
        }
    }
}
