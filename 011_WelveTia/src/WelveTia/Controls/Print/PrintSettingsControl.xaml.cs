/*
 * Builds the settings print control from its XAML, then sets as its data context a
 * PrintSettingsViewModel taken from the shared Ninject kernel, replacing any markup context.
 */
using Ninject;
using WelveTia.ViewModels.Pages.Print;
using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls.Print;

/// <summary>
/// Interaction logic for PrintSettingsControl.xaml
/// </summary>
public partial class PrintSettingsControl : UserControl
{
    public PrintSettingsControl()
    {
        InitializeComponent();
        DataContext = IoC.Kernel.Get<PrintSettingsViewModel>();
    }
}
