/*
 * Message box that can show one of three icons and can open the application log. Setting Icon
 * stores the type and maps it onto a visibility flag for the matching icon. The flags have private
 * setters, so outside code can change them only through Icon. At construction, the Close text from
 * the main window language becomes the cancel button text.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.Language.MainWindow;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.MessageBox;

namespace Common.ViewModels.Dialogs.MessageLogBox
{
    public class MessageLogBoxDialogViewModel : MessageBoxDialogViewModel
    {
        public MessageLogBoxDialogViewModel()
        {
            var mainLanguage = new MainWindowLanguage();
            CancelText = mainLanguage.Close;
        }

        private InformationTypeEnum icon;
        public InformationTypeEnum Icon
        {
            get => icon;
            set
            {
                if (icon == value)
                    return;
                icon = value;
                OnPropertyChanged();
                
                // Each case only switches its own flag on; no flag is switched off here, and None
                // changes none of them.
                switch (value)
                {
                    case InformationTypeEnum.Info:
                        InfoIconIsVisible = true;
                        break;
                    case InformationTypeEnum.Warning:
                        WarningIconIsVisible = true;
                        break;
                    case InformationTypeEnum.Error:
                        ErrorIconIsVisible = true;
                        break;
                    case InformationTypeEnum.None:
                        break;
                    // Reached only for values outside the enum's named members; by then the new
                    // value is already stored and announced.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }

        private bool infoIconIsVisible;
        /// <summary>
        /// Hidden from code completion; these flags are driven only by the Icon setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool InfoIconIsVisible
        {
            get => infoIconIsVisible;
            private set
            {
                if (infoIconIsVisible == value)
                    return;
                infoIconIsVisible = value;
                OnPropertyChanged();
            }
        }
        private bool warningIconIsVisible;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool WarningIconIsVisible
        {
            get => warningIconIsVisible;
            private set
            {
                if (warningIconIsVisible == value)
                    return;
                warningIconIsVisible = value;
                OnPropertyChanged();
            }
        }
        private bool errorIconIsVisible;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ErrorIconIsVisible
        {
            get => errorIconIsVisible;
            private set
            {
                if (errorIconIsVisible == value)
                    return;
                errorIconIsVisible = value;
                OnPropertyChanged();
            }
        }
        
        
        /// <summary>
        /// A new command is built on each read; it forwards to the logger held by the IoC
        /// container.
        /// </summary>
        public ICommand OpenLogCommand => new RelayCommand(OpenLog);

        private static void OpenLog()
        {
            IoC.Logger.OpenLog();
        }
    }
}
