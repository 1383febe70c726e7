/*
 * Design-time sample of the message box with fixed button and message text. Instance builds a new
 * object on each read.
 */
namespace Common.ViewModels.Dialogs.MessageBox.Design
{
    public class MessageBoxDialogDesignModel : MessageBoxDialogViewModel
    {
        public new static MessageBoxDialogDesignModel Instance => new MessageBoxDialogDesignModel();
        public MessageBoxDialogDesignModel()
        {
            CancelText = "OK";
            MessageStringBuilder.Append("This is just some design time text");
        }
    }
}
