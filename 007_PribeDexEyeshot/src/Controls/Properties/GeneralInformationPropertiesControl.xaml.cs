/*
 * Code-behind for a tree view item defined in XAML; construction does nothing beyond
 * InitializeComponent loading the markup into this item.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    /// <summary>
    /// Interaction logic for GeneralInformationPropertiesControl.xaml
    /// </summary>
    public partial class GeneralInformationPropertiesControl : TreeViewItem
    {
        public GeneralInformationPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
