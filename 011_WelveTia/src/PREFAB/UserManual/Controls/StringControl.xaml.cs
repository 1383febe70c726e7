using System.Windows.Controls;

namespace PREFAB.UserManual.Controls
{
    /// <summary>
    /// Interaction logic for StringControl.xaml
    /// </summary>
    public partial class StringControl : UserControl
    {
        /// <summary>
        /// Loads the control layout defined in XAML.
        /// </summary>
        public StringControl()
        {
            InitializeComponent();
        }
    }
}
