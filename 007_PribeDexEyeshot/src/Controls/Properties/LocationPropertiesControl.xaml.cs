/*
 * A tree view item whose content and layout come from its XAML markup, loaded by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    /// <summary>
    ///     Interaction logic for LocationPropertiesControl.xaml
    /// </summary>
    public partial class LocationPropertiesControl : TreeViewItem
    {
        public LocationPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
