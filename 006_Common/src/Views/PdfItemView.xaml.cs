using System.Windows;
using System.Windows.Controls;

namespace Common.Views
{
    /// <summary>
    /// Interaction logic for PdfItemView.xaml
    /// </summary>
    public partial class PdfItemView : UserControl
    {
        /// <summary>
        /// Code-behind only; the view's behaviour comes from its XAML bindings.
        /// </summary>
        public PdfItemView()
        {
            InitializeComponent();
        }
    }
}
