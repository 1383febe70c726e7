using System.Windows.Controls;

namespace Common.Views
{
    /// <summary>
    /// Interaction logic for SlideShow.xaml
    /// </summary>
    public partial class SlideShow : UserControl
    {
        /// <summary>
        /// Code-behind only; content and bindings are set in XAML.
        /// </summary>
        public SlideShow()
        {
            InitializeComponent();
        }
    }
}
