/*
 * Message box dialog with a confirm button: VerifyText is its caption, and Verify, run by
 * VerifyCommand, closes the dialog and records Verified as true. Closing any other way leaves
 * Verified false.
 */
using System.Windows.Input;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.MessageBox;

namespace Common.ViewModels.Dialogs.VerifyBox
{
    public class VerifyBoxDialogViewModel : MessageBoxDialogViewModel
    {
        private string verifyText = "OK";

        public string VerifyText
        {
            get => verifyText;
            set
            {
                if (string.Equals(verifyText, value, System.StringComparison.Ordinal))
                    return;

                verifyText = value;
                OnPropertyChanged();
            }
        }

        private bool verified;
        public bool Verified
        {
            get => verified;
            private set
            {
                if (verified == value)
                    return;

                verified = value;
                OnPropertyChanged();
            }
        }

        public virtual ICommand VerifyCommand => new RelayCommand(Verify);

        public void Verify()
        {
            // CloseWindow is set before Verified, so listeners see the close request while
            // Verified still reads false.
            CloseWindow = true;
            Verified = true;
        }
    }
}
