/*
 * Dialog content defined in XAML; the modal display and close handling are inherited from
 * BaseDialogUserControl.
 */
using Common.ViewModels.Dialogs;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Common.Dialogs
{
  public partial class DialogLogMessageBox : BaseDialogUserControl
  {
    public DialogLogMessageBox()
    {
      InitializeComponent();
    }

  }
}
