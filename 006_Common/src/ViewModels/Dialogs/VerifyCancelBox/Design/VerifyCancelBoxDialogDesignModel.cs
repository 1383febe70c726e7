/*
 * Design-time version of the three-way dialog that sets fixed OK, No and Cancel captions and
 * appends sample text to the inherited message builder.
 */
namespace Common.ViewModels.Dialogs.VerifyCancelBox.Design
{
    public class VerifyCancelBoxDialogDesignModel : VerifyCancelBoxDialogViewModel
    {
        public static VerifyCancelBoxDialogDesignModel Instance => new VerifyCancelBoxDialogDesignModel();

        public VerifyCancelBoxDialogDesignModel()
        {
            VerifyText = "OK";
            RejectText = "No";
            CancelText = "Cancel";
            MessageStringBuilder.Append("This is just some design time text");
        }
    }
}
