/*
 * Builds the bars print control from its XAML, then sets as its data context a PrintBarsViewModel
 * taken from the shared Ninject kernel, replacing any context set in markup.
 */
using Ninject;
using WelveTia.ViewModels.Pages.Print;
using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls.Print;

/// <summary>
/// Interaction logic for PrintBarsControl.xaml
/// </summary>
public partial class PrintBarsControl : UserControl
{
    public PrintBarsControl()
    {
        InitializeComponent();
        DataContext = IoC.Kernel.Get<PrintBarsViewModel>();
    }
}
