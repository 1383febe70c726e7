/*
 * Code-behind for the export view: builds the XAML content, then binds an ExportViewModel resolved
 * from the IoC container as DataContext.
 */
using Common.InversionOfControl.Base;
using WelveTia.ViewModels.Pages;
using System.Windows;
using System.Windows.Controls;

namespace WelveTia.Pages;

/// <summary>
/// Interaction logic for ExportPage.xaml
/// </summary>
public partial class ExportPage : UserControl
{
    public ExportPage()
    {
        InitializeComponent();
        DataContext = Common.InversionOfControl.Base.IoC.Get<ExportViewModel>();

    }
}
