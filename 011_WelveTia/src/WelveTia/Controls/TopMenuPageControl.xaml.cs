/*
 * Builds the top menu control from its XAML, then sets as its data context a
 * TopMenuControlViewModel taken from the shared Ninject kernel.
 */
using Ninject;
using PREFAB.ViewModels.MainWindow;
using System.Windows.Controls;
using Common.InversionOfControl.Base;

namespace WelveTia.Controls;

/// <summary>
/// Interaction logic for TopMenuControl.xaml
/// </summary>
public partial class TopMenuPageControl : UserControl
{
    public TopMenuPageControl()
    {
        InitializeComponent();
        DataContext = IoC.Kernel.Get<TopMenuControlViewModel>();
    }
}
