using System.Windows.Controls;

namespace PREFAB.Pages
{
    /// <summary>
    /// Interaction logic for EmptyPage.xaml
    /// </summary>
    public partial class EmptyPage : UserControl
    {
        /// <summary>
        /// Blank page with no content or data context.
        /// </summary>
        public EmptyPage()
        {
            InitializeComponent();
        }

    }
}
