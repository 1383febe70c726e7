/*
 * XAML-defined dialog content; showing and closing come from BaseDialogUserControl.
 */
namespace Common.Dialogs
{
  public partial class DialogComboBoxMessageBox : BaseDialogUserControl
  {
    public DialogComboBoxMessageBox()
    {
      InitializeComponent();
    }
  }
}
