/*
 * XAML message dialog; BaseDialogUserControl handles showing and closing it.
 */
using System.Windows;
using System.Windows.Controls;


namespace Common.Dialogs
{
  public partial class DialogMessageBox : BaseDialogUserControl
  {
    public DialogMessageBox()
    {
      InitializeComponent();
    }
  }
}
