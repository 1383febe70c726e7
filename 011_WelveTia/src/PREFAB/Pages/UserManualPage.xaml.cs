/*
 * Code-behind for a page that loads its markup and uses a new UserManualViewModel instance as its
 * data context.
 */
using System.Windows.Controls;
using PREFAB.UserManual.ViewModels;

namespace PREFAB.Pages
{
    /// <summary>
    /// Interaction logic for UserManualPage.xaml
    /// </summary>
    public partial class UserManualPage : UserControl
    {
        public UserManualPage()
        {
            InitializeComponent();
            DataContext = new UserManualViewModel();
        }
    }
}
