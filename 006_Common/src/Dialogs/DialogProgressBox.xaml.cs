/*
 * Progress dialog laid out in XAML, shown and closed through BaseDialogUserControl's ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using Common.ViewModels.Dialogs;


namespace Common.Dialogs
{
  public partial class DialogProgressBox : BaseDialogUserControl
  {
    public DialogProgressBox()
    {
      InitializeComponent();
    }
  }
}
