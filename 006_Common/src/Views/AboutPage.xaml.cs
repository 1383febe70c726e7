using System.Windows.Controls;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;

namespace Common.Views
{
    /// <summary>
    /// The about page: the program's name, version, copyright and maker, from the bound
    /// application information.
    /// </summary>
    public partial class AboutPage : UserControl
    {
        public AboutPage()
        {
            InitializeComponent();
            // The page's own DataContext stays empty: the page host reads it as a view model.
            Information.DataContext = IoC.Get<IApplicationInformation>();
        }
    }
}
