/*
 * Builds the floor plan print control from its XAML, then sets as its data context a
 * PrintFloorPlanViewModel taken from the shared Ninject kernel, replacing any markup context.
 */
using Ninject;
using WelveTia.ViewModels.Pages.Print;
using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls.Print;

/// <summary>
/// Interaction logic for PrintFloorPlanControl.xaml
/// </summary>
public partial class PrintFloorPlanControl : UserControl
{
    public PrintFloorPlanControl()
    {
        InitializeComponent();
        DataContext = IoC.Kernel.Get<PrintFloorPlanViewModel>();
    }
}
