/*
 * Code-behind for a page host that exposes TopMenuControl and ProfileSettings as bindable
 * dependency properties and takes its DataContext from the IoC container's
 * TopMenuControlViewModel. Once loaded, it attaches to its hosting window. Closing the window then
 * saves settings, and activation, deactivation and drag events toggle that window view model's
 * dimmable overlay.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Common.InversionOfControl.Base;
using Common.Services.Settings;
using Common.ViewModels;
using Common.ViewModels.FileControl;

namespace Common.Views
{
    /// <summary>
    /// Interaction logic for PageControl.xaml
    /// </summary>
    public partial class PageControl
    {
        /// <summary>
        /// Both properties are registered as object with no metadata, so any content can be
        /// supplied and the default is null.
        /// </summary>
        public static readonly DependencyProperty TopMenuControlProperty = DependencyProperty.Register("TopMenuControl", typeof(object), typeof(PageControl));
        public static readonly DependencyProperty ProfileSettingsProperty = DependencyProperty.Register("ProfileSettings", typeof(object), typeof(PageControl));

        public object TopMenuControl
        {
            get => GetValue(TopMenuControlProperty);
            set => SetValue(TopMenuControlProperty, value);
        }

        public object ProfileSettings
        {
            get => GetValue(ProfileSettingsProperty);
            set => SetValue(ProfileSettingsProperty, value);
        }

        public PageControl()
        {
            InitializeComponent();

            DataContext = IoC.Get<TopMenuControlViewModel>();
            // The window hooks wait for Loaded because Window.GetWindow finds the hosting window
            // only once the control sits inside one.
            Loaded += PageControlLoaded;
        }

        private void PageControlLoaded(object sender, RoutedEventArgs e)
        {
            // If the control is not inside a window, GetWindow returns null and no handlers are
            // attached.
            var window = global::System.Windows.Window.GetWindow(this);
            if (window != null) window.Closing += window_Closing;

            if (window != null) window.Activated += WindowActivated;

            if (window != null) window.Deactivated += WindowDeactivated;
            if (window != null) window.DragEnter += WindowDragEnter;

            if (window != null) window.DragLeave += WindowDragLeave;
        }


        private void window_Closing(object sender, CancelEventArgs e)
        {
            // Settings are saved on every close of the hosting window, separately from the main
            // window's IBeforeClose hook.
            IoC.Get<IDataServiceSettings>().Save();
        }

        /// <summary>
        /// These handlers cast the window's DataContext to WindowViewModel, so the hosting window
        /// must use one, or the cast throws. Activation and drag-enter hide the overlay;
        /// deactivation and drag-leave show it.
        /// </summary>
        private static void WindowActivated(object sender, EventArgs e)
        {
            ((WindowViewModel)((FrameworkElement)sender).DataContext).DimmableOverlayVisible = false;
        }

        private static void WindowDeactivated(object sender, EventArgs e)
        {
            ((WindowViewModel)((FrameworkElement)sender).DataContext).DimmableOverlayVisible = true;
        }

        private void WindowDragEnter(object sender, DragEventArgs e)
        {
            ((WindowViewModel)((FrameworkElement)sender).DataContext).DimmableOverlayVisible = false;
        }

        private void WindowDragLeave(object sender, DragEventArgs e)
        {
            ((WindowViewModel)((FrameworkElement)sender).DataContext).DimmableOverlayVisible = true;
        }
    }
}
