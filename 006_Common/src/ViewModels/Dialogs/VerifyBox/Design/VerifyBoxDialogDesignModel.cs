/*
 * Design-time version of the verify box that fills in fixed button captions and sample message
 * text, so a designer has something to show.
 */
namespace Common.ViewModels.Dialogs.VerifyBox.Design
{
    public class VerifyBoxDialogDesignModel : VerifyBoxDialogViewModel
    {
        public static VerifyBoxDialogDesignModel Instance => new VerifyBoxDialogDesignModel();

        public VerifyBoxDialogDesignModel()
        {
            VerifyText = "OK";
            CancelText = "Cancel";
            MessageStringBuilder.Append("This is just some design time text");
        }
    }
}
