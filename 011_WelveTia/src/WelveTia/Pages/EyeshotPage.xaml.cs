/*
 * Code-behind for the Eyeshot view: keeps the injected view model, builds the XAML content, then
 * initializes the view model before binding it as DataContext.
 */
using PribeDex.Eyeshot.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace WelveTia.Pages;

/// <summary>
/// Interaction logic for EyeshotPage.xaml
/// </summary>
public partial class EyeshotPage : UserControl
{

    private readonly IEyeshotViewModel eyeshotViewModel;

    public EyeshotPage(IEyeshotViewModel eyeshotViewModel)
    {
        this.eyeshotViewModel = eyeshotViewModel;
        InitializeComponent();
        this.eyeshotViewModel.Initialize();
        DataContext = this.eyeshotViewModel;
    }


}
