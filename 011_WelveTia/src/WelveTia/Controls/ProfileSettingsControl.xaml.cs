using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls;

/// <summary>
/// Interaction logic for ProfileSettingsControl.xaml
/// </summary>
public partial class ProfileSettingsControl : UserControl
{
    /// <summary>
    /// Takes the program's one profile view model from the IoC kernel.
    /// </summary>
    public ProfileSettingsControl()
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against this view model.
        DataContext = IoC.Get<IProfileSettingsViewModel>();
    }
}
