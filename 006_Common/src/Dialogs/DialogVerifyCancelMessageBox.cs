/*
 * XAML dialog content whose display and closing are inherited from BaseDialogUserControl.
 */
namespace Common.Dialogs
{
  public partial class DialogVerifyCancelMessageBox : BaseDialogUserControl
  {
    public DialogVerifyCancelMessageBox()
    {
      InitializeComponent();
    }
  }
}
