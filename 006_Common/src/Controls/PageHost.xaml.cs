/*
 * Shows the application's current page. The callback registered for CurrentPage sits in the coerce
 * slot of UIPropertyMetadata, so it runs when a value is being set, before the value is stored. On
 * some paths it builds the page content from the IoC-resolved ApplicationViewModel and writes that
 * content's DataContext back as the current page view model.
 */
using System.Windows;
using System.Windows.Controls;
using Common.DataModels;
using Common.Implementations;
using Common.InversionOfControl.Base;
using Common.ViewModels;
using Common.ViewModels.Base;

namespace Common.Controls;

/// <summary>
/// Interaction logic for PageHost.xaml
/// </summary>
public partial class PageHost
{
    public static readonly DependencyProperty CurrentPageProperty =
        DependencyProperty.Register(nameof(CurrentPage), typeof(ApplicationPage), typeof(PageHost),
            new UIPropertyMetadata(null, null, CurrentPagePropertyChanged));

    public PageHost() { InitializeComponent(); }

    public ApplicationPage? CurrentPage
    {
        get => (ApplicationPage?)GetValue(CurrentPageProperty);
        set => SetValue(CurrentPageProperty, value);
    }

    /// <summary>
    /// Compares the incoming value with the stored one, so it sees the old value. It always returns
    /// the value unchanged, which makes it a pass-through coercion.
    /// </summary>
    private static object? CurrentPagePropertyChanged(DependencyObject d, object? value)
    {
        var currentPage = (ApplicationPage?)d.GetValue(CurrentPageProperty);
        // Content is rebuilt only when the stored page is non-null and the incoming value is
        // either the same reference or null.
        if (!ReferenceEquals(currentPage, value) && value is not null) return value;
        if (currentPage is null) return value;
        var pageControl = ((PageHost)d).NewPage;
        pageControl.Content = IoC.Get<IApplicationPageHelpers>().ToBasePage(IoC.Get<ApplicationViewModel>().CurrentPage);

        // DataContext is read by reflection from the new content; it becomes null if the content
        // has no such property.
        IoC.Get<ApplicationViewModel>().CurrentPageViewModel = (BaseViewModel?)pageControl.Content.GetType()
            .GetProperty(nameof(FrameworkElement.DataContext))
            ?.GetValue(pageControl.Content);

        return value;
    }
}
