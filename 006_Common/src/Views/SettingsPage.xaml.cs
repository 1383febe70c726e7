/*
 * Code-behind for the settings page. Right after the XAML components are created, it sets its
 * DataContext to the SettingsViewModel resolved from the IoC container.
 */
using System.Windows.Controls;
using Common.InversionOfControl.Base;
using Common.ViewModels.Pages;

namespace Common.Views
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();

            DataContext = IoC.Get<SettingsViewModel>();
        }
    }
}
