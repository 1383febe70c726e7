/*
 * Three-way message box dialog whose outcome is read from YesNoCancel after it closes. Verify and
 * Reject, reached through their commands, both set CloseWindow and then record Yes or No; closing
 * through the inherited Close leaves the starting value. The captions for the two added choices
 * come from DefaultLanguage in the constructor, while CancelText keeps the caption set up by the
 * base dialog.
 */
using System.Windows.Input;
using Common.Enum;
using Common.Language.Default;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.MessageBox;

namespace Common.ViewModels.Dialogs.VerifyCancelBox
{
    public class VerifyCancelBoxDialogViewModel : MessageBoxDialogViewModel
    {
        /// <summary>
        /// Starts as Cancel, so a dialog closed through CloseCommand reports Cancel without this
        /// value ever being written.
        /// </summary>
        private YesNoCancel yesNoCancel = YesNoCancel.Cancel;

        public VerifyCancelBoxDialogViewModel()
        {
            var language = new DefaultLanguage();
            VerifyText = language.Ok;
            RejectText = language.No;
        }

        private string verifyText;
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

        private string rejectText;
        public string RejectText
        {
            get => rejectText;
            set
            {
                if (string.Equals(rejectText, value, System.StringComparison.Ordinal))
                    return;

                rejectText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both command properties return a new RelayCommand on each read.
        /// </summary>
        public ICommand VerifyCommand => new RelayCommand(Verify);

        public ICommand RejectCommand => new RelayCommand(Reject);

        public YesNoCancel YesNoCancel
        {
            get => yesNoCancel;
            private set
            {
                if (yesNoCancel == value)
                    return;

                yesNoCancel = value;
                OnPropertyChanged();
            }
        }

        private void Verify()
        {
            CloseWindow = true;
            YesNoCancel = YesNoCancel.Yes;
        }

        private void Reject()
        {
            CloseWindow = true;
            YesNoCancel = YesNoCancel.No;
        }
    }
}
