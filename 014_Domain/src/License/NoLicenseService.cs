/*
 * Builds and shows the retry dialog used after a failed license checkout. Its title and text are
 * chosen from the consumption result and from closeNeeded, which marks that no license is held at
 * all. Requested types are named by their description text. Retry returns true so the caller
 * repeats the checkout. Otherwise the application is shut down when closeNeeded is set, and false
 * is returned. A separate message reports that a login is already in progress.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Dialogs;
using Common.Language.MainWindow;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.VerifyBox;

namespace Domain.License
{
    public class NoLicenseService : INoLicenseService
    {
        private readonly MainWindowLanguage mainWindowLanguage = new MainWindowLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly DialogsLanguage dialogsLanguage = new DialogsLanguage();
        public bool PromptUser(LicenseBitConsumptionResult result, List<LicenseType> licenseTypes, bool closeNeeded)
        {
            string msgTitle, msgText;
            
            // Example: [Full, Viewer] becomes both descriptions joined by ", ".
            var licenseTypesDescriptions = string.Join(", ", licenseTypes.Select(lt => lt.GetDescription()));

            if (result == LicenseBitConsumptionResult.NoLicensePurchased && closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicensePurchasedTitle;
                msgText = $"{dialogsLanguage.NoLicenseLimitationText}\n{dialogsLanguage.NoLicenseNotOwnedText} {licenseTypesDescriptions}\n{dialogsLanguage.NoLicenseContactLocalSalesPerson}";

            }
            else if (result == LicenseBitConsumptionResult.NoLicensePurchased && !closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicensePurchasedTitle;
                msgText = $"{dialogsLanguage.NoLicenseLimitationText}\n{dialogsLanguage.NoLicenseNotOwnedFileOpenText} {licenseTypesDescriptions}\n{dialogsLanguage.NoLicenseContactLocalSalesPerson}";
            }
            else if (result == LicenseBitConsumptionResult.NoLicenseSeatTaken && closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicenseSeatsTakenTitle;
                // With closeNeeded set, every requested type is listed.
                msgText = $"{dialogsLanguage.NoLicenseAllSeatsTakenTextMultiple} {licenseTypesDescriptions}.";
            }
            else if (result == LicenseBitConsumptionResult.NoLicenseSeatTaken && !closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicenseSeatsTakenTitle;
                // Only the first requested type is named here.
                msgText = $"{dialogsLanguage.NoLicenseSeatsTakenTextSingle} {licenseTypes.First().GetDescription()}.";
            }
            else if (result == LicenseBitConsumptionResult.NoLicenseGeneral && closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicenseFoundTitle;
                msgText = $"{dialogsLanguage.NoLicenseFoundText} {licenseTypesDescriptions}\n\n{dialogsLanguage.NoLicenseContactLocalSalesPerson}";
            }
            else if (result == LicenseBitConsumptionResult.NoLicenseGeneral && !closeNeeded)
            {
                msgTitle = dialogsLanguage.NoLicenseFoundTitle;
                msgText = $"{dialogsLanguage.NoLicenseFoundOpenFileText} {licenseTypesDescriptions}\n\n{dialogsLanguage.NoLicenseContactLocalSalesPerson}";
            }
            else if (result == LicenseBitConsumptionResult.LicenseLost)
            {
                msgTitle = dialogsLanguage.LicenseLostTitle;
                msgText = dialogsLanguage.LicenseLostText;
            }
            else
            {
                // Any result not matched above, including a combination not listed, gets the
                // inaccessible-service message.
                msgTitle = dialogsLanguage.InaccessibleLicenseServiceTitle;
                msgText = dialogsLanguage.InaccessibleLicenseServiceText;
            }

            // The cancel button reads Close when declining will shut the application down, and Ok
            // otherwise.
            var cancelText = closeNeeded ? mainWindowLanguage.Close : defaultLanguage.Ok;

            var verifyDialog = new VerifyBoxDialogViewModel
            {
                Title = msgTitle,
                VerifyText = defaultLanguage.Retry,
                CancelText = cancelText
            };

            verifyDialog.MessageStringBuilder.Append(msgText);

            // True means the user chose Retry.
            var userResult = IoC.UI.ShowVerifyMessageThreadSafe(verifyDialog);

            if (userResult)
            {
                return true;
            }

            if (closeNeeded)
            {
                // Shutdown is marshalled to the dispatcher thread, and false is still returned to
                // the caller afterwards.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Application.Current.Shutdown();
                });
            }

            return false;
        }

        public void ShowAlreadyLoggedInMessage()
        {

            // Uses the literal "OK" as the button text instead of a language resource.
            var msgViewModel = new MessageBoxDialogViewModel
            {
                Title = dialogsLanguage.LoginAlreadyInProgressTitle,
                CancelText = "OK",
            };

            msgViewModel.MessageStringBuilder.Append(dialogsLanguage.LoginAlreadyInProgressText);

            IoC.UI.ShowMessageThreadSafe(msgViewModel);

        }
    }
}
