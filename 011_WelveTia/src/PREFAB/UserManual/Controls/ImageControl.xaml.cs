using System.Windows.Controls;

namespace PREFAB.UserManual.Controls
{
    /// <summary>
    /// Interaction logic for ImageControl.xaml
    /// </summary>
    public partial class ImageControl : UserControl
    {
        /// <summary>
        /// Loads the control layout defined in XAML.
        /// </summary>
        public ImageControl()
        {
            InitializeComponent();
        }
    }
}
