/*
 * Slide-show dialog. The DataContext set in the constructor is replaced by ShowDialog's argument
 * and cleared when the dialog closes.
 */
using Common.ViewModels.SlideShow;

namespace Common.Dialogs
{
  public partial class DialogSlideShowBox : BaseDialogUserControl
  {
    public DialogSlideShowBox(SlideShowWindowViewModel viewModel)
    {
      InitializeComponent();
      DataContext = viewModel;
    }
  }
}
