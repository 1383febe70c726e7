/*
 * Base class for dialog content: each instance owns one DialogWindow and shows itself inside that
 * window modally. ShowDialog runs on the application dispatcher. It subscribes to both view
 * models, sets the DataContext, picks an owner and a size mode, and then blocks in the window's
 * ShowDialog until the window closes. The finally block undoes that setup and completes the
 * returned task. The window is closed when a CloseWindow or IsClosing property notification
 * arrives, and the IUIManager is then told the dialog name.
 */
using Common.Services;
using Common.ViewModels;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using Common.Geometry;
using System.Windows;
using Common.ViewModels.Base;
using Common.InversionOfControl.Base;
using Common.Extensions;
using Common.ViewModels.Dialogs;

namespace Common.Dialogs
{
  public class BaseDialogUserControl : UserControl
  {
    /// <summary>
    /// Size from the previous SizeChanged event, which CenterOwner uses to keep the window centred
    /// as it grows or shrinks.
    /// </summary>
    private Point2D oldSize = new Point2D();
    /// <summary>
    /// Created once in the constructor and reused by every ShowDialog call on this instance.
    /// </summary>
    private readonly DialogWindow dialogWindow;
    private string dialogWindowName;
    public int WindowMinimumWidth { get; set; } = 300;
    public int WindowMinimumHeight { get; set; } = 100;

    public BaseDialogUserControl()
    {
      // In the designer no window is created, so dialogWindow stays null there.
      if (!DesignerProperties.GetIsInDesignMode(this))
      {
        dialogWindow = new DialogWindow();
        dialogWindow.ViewModel = new DialogWindowViewModel(dialogWindow);
      }
    }

    public string Title { get; set; }

    public Task ShowDialog<T>(T viewModel) where T : BaseDialogViewModel
    {
      // Dispatcher.Invoke is synchronous and the window's ShowDialog is modal, so this task is
      // already complete when returned. If the body throws, the task is still completed in
      // finally, but the exception escapes from Invoke to the caller.
      TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

      Application.Current.Dispatcher.Invoke(() =>
      {
        try
        {
          dialogWindowName = viewModel.DialogWindowName;
          // The handlers are attached before showing the window, so close requests raised during
          // the modal loop are handled.
          dialogWindow.ViewModel.PropertyChanged += CloseWindowViewModelChanged;
          viewModel.PropertyChanged += CloseWindowChanged;
          dialogWindow.ViewModel.FullScreen = viewModel.FullScreen;

          DataContext = viewModel;

          // The owner is the active window other than the dialog itself. If there is none, or it
          // is hidden, MainWindow is used. The owner is only assigned when it is loaded.
          System.Windows.Window activeWindow = Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive && w != dialogWindow);

          System.Windows.Window owner = activeWindow != null && activeWindow.IsVisible ? activeWindow : Application.Current.MainWindow;
          if (owner != null && owner != dialogWindow && owner.IsLoaded)
          {
            dialogWindow.Owner = owner;
          }

          dialogWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

          // Full screen means maximized with no title height and no resizing. Otherwise the
          // minimum size is applied and CenterOwner recentres the window after each resize.
          if (viewModel.FullScreen)
          {
            dialogWindow.ViewModel.WindowMaximized = true;
            dialogWindow.ViewModel.TitleHeight = 0;
            dialogWindow.ResizeMode = ResizeMode.NoResize;
          }
          else
          {
            dialogWindow.ViewModel.WindowMinimumWidth = WindowMinimumWidth;
            dialogWindow.ViewModel.WindowMinimumHeight = WindowMinimumHeight;
            dialogWindow.SizeChanged += CenterOwner;
          }

          // An empty view-model title falls back to this control's Title property.
          dialogWindow.ViewModel.Title = string.IsNullOrEmpty(viewModel.Title) ? Title : viewModel.Title;
          dialogWindow.ViewModel.Content = this;
          if (viewModel.FullScreen)
          {
            dialogWindow.WindowStartupLocation = WindowStartupLocation.Manual;
            SetFullScreenMode();
            dialogWindow.ShowDialog();
          }
          else
          {
            dialogWindow.ShowDialog();
          }
        }
        finally
        {
          // The handlers are detached and the owner and content cleared, so the reused window and
          // the view model don't call back into later dialogs. Removing CenterOwner is harmless
          // when it was never added.
          dialogWindow.ViewModel.PropertyChanged -= CloseWindowViewModelChanged;
          viewModel.PropertyChanged -= CloseWindowChanged;
          dialogWindow.SizeChanged -= CenterOwner;
          dialogWindow.ViewModel.Content = null;
          dialogWindow.Owner = null;
          DataContext = null;

          tcs.TrySetResult(viewModel);
        }
      });

      return tcs.Task;
    }

    /// <summary>
    /// Shifts the window by half the size change. For example, if the width goes from 400 to 500,
    /// Left changes by (400-500)/2 = -50, which keeps the centre fixed.
    /// </summary>
    private void CenterOwner(object sender, SizeChangedEventArgs e)
    {
      Dispatcher.Invoke(() =>
      {
        //calc new window position
        dialogWindow.Left += (oldSize.X - dialogWindow.ActualWidth) / 2;
        dialogWindow.Top += (oldSize.Y - dialogWindow.ActualHeight) / 2;
      });
      //save dialogs size
      oldSize = new Point2D(dialogWindow.ActualWidth, dialogWindow.ActualHeight);
    }


    private void SetFullScreenMode()
    {
      // The screen holding MainWindow supplies both the position and the minimum size, so the
      // window covers that whole screen.
      var currentScreen = WpfScreen.GetScreenFrom(Application.Current.MainWindow);
      dialogWindow.Left = currentScreen.DeviceBounds.X;
      dialogWindow.Top = currentScreen.DeviceBounds.Y;
      dialogWindow.ViewModel.WindowMinimumWidth = currentScreen.DeviceBounds.Width;
      dialogWindow.ViewModel.WindowMinimumHeight = currentScreen.DeviceBounds.Height;
    }

    /// <summary>
    /// Handles changes on the dialog view model. A CloseWindow notification closes the window, and
    /// a Title notification re-applies the title with the same fallback as ShowDialog.
    /// </summary>
    private void CloseWindowChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(BaseDialogViewModel.CloseWindow))
      {
        Dispatcher.Invoke(() => dialogWindow.Close());
        // Uses the name captured in ShowDialog to tell the UI manager which dialog closed.
        IoC.Get<IUIManager>().CloseDialog(dialogWindowName);
      }

      if (e.PropertyName == nameof(BaseDialogViewModel.Title))
      {
        BaseDialogViewModel viewModel = (BaseDialogViewModel)sender;
        dialogWindow.ViewModel.Title = string.IsNullOrEmpty(viewModel.Title) ? Title : viewModel.Title;
      }
    }

    /// <summary>
    /// Closes the window the same way, but when the request comes from the window's own view model.
    /// </summary>
    private void CloseWindowViewModelChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(WindowViewModel.IsClosing))
      {
        Dispatcher.Invoke(() => dialogWindow.Close());
        IoC.Get<IUIManager>().CloseDialog(dialogWindowName);
      }
    }
  }
}
