/*
 * Code-behind for the project information view: builds the XAML content and binds the view model
 * passed to the constructor as DataContext.
 */
using WelveTia.ViewModels.Pages;
using System.Windows.Controls;

namespace WelveTia.Pages;

/// <summary>
/// Interaction logic for ProjectInformationPage.xaml
/// </summary>
public partial class ProjectInformationPage : UserControl
{
    public ProjectInformationPage(ProjectInformationViewModel projectInformationViewModel)
    {
        InitializeComponent();
        DataContext = projectInformationViewModel;
    }
}
