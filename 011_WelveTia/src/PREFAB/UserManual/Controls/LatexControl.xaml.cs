using System.Windows.Controls;

namespace PREFAB.UserManual.Controls
{
    /// <summary>
    /// Interaction logic for LatexControl.xaml
    /// </summary>
    public partial class LatexControl : UserControl
    {
        /// <summary>
        /// Loads the control layout defined in XAML.
        /// </summary>
        public LatexControl()
        {
            InitializeComponent();
        }
    }
}
