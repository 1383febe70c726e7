/*
 * Code-behind for the print view: builds the XAML content, then binds a PrintViewModel resolved
 * from the IoC container as DataContext.
 */
using Common.InversionOfControl.Base;
using WelveTia.ViewModels.Pages;
using System.Windows.Controls;

namespace WelveTia.Pages;

/// <summary>
/// Interaction logic for PrintPage.xaml
/// </summary>
public partial class PrintPage
{
    public PrintPage()
    {
        InitializeComponent();
        DataContext = Common.InversionOfControl.Base.IoC.Get<PrintViewModel>();
    }
}
