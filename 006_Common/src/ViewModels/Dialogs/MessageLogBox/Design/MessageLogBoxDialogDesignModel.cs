/*
 * Design-time sample of the log message box with fixed OK button and message text. It sets the
 * Warning icon, which turns the warning flag on.
 */
using Common.Enum;
using Common.ViewModels.Dialogs.MessageBox.Design;

namespace Common.ViewModels.Dialogs.MessageLogBox.Design
{
    public class MessageLogBoxDialogDesignModel : MessageLogBoxDialogViewModel
    {
        public new static MessageBoxDialogDesignModel Instance => new MessageBoxDialogDesignModel();

        public MessageLogBoxDialogDesignModel()
        {
            CancelText = "OK";
            Icon = InformationTypeEnum.Warning;
            MessageStringBuilder.Append("This is just some design time text");
        }
    }
}
