/*
 * Builds the elevation print control from its XAML, then sets as its data context a
 * PrintElevationViewModel taken from the shared Ninject kernel, replacing any markup context.
 */
using Ninject;
using PREFAB.ViewModels.Pages.Print;
using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls.Print;

/// <summary>
/// Interaction logic for PrintElevationControl.xaml
/// </summary>
public partial class PrintElevationControl : UserControl
{
    public PrintElevationControl()
    {
        InitializeComponent();
        DataContext = IoC.Kernel.Get<PrintElevationViewModel>();
    }
}
