/*
 * Save/open file dialog content from XAML, displayed modally through the inherited
 * BaseDialogUserControl logic.
 */
using Common.ViewModels.Dialogs;
using System.Windows.Threading;
using System.Windows;

namespace Common.Dialogs
{
  public partial class DialogSaveOpenFileMessageBox : BaseDialogUserControl
  {
    public DialogSaveOpenFileMessageBox()
    {
      InitializeComponent();
    }
  }
}
