using System.Windows;
using Common.ViewModels;

namespace Common.Dialogs
{
  /// <summary>
  /// The window every dialog is shown in; its view model holds the dialog's content and chrome.
  /// </summary>
  public partial class DialogWindow : System.Windows.Window
  {
    private DialogWindowViewModel viewModel;

    public DialogWindow()
    {
      InitializeComponent();
    }

    public DialogWindowViewModel ViewModel
    {
      get => viewModel;
      set
      {
        viewModel = value;
        DataContext = viewModel;
      }
    }
  }
}
