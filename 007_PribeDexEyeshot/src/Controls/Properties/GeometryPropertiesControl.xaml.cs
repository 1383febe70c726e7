/*
 * Code-behind for a tree view item built from its XAML, with a constructor that only calls
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    /// <summary>
    /// Interaction logic for GeometryPropertiesControl.xaml
    /// </summary>
    public partial class GeometryPropertiesControl : TreeViewItem
    {
        public GeometryPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
