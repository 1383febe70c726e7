/*
 * Dialog content from XAML, shown and closed via BaseDialogUserControl.
 */
namespace Common.Dialogs
{
  public partial class DialogVerifyMessageBox : BaseDialogUserControl
  {
    public DialogVerifyMessageBox()
    {
      InitializeComponent();
    }
  }
}
