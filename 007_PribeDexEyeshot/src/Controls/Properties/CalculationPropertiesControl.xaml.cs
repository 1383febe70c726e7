/*
 * Code-behind for a tree view item whose content comes from its XAML; the constructor only loads
 * that markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    /// <summary>
    /// Interaction logic for CalculationPropertiesControl.xaml
    /// </summary>
    public partial class CalculationPropertiesControl : TreeViewItem
    {
        public CalculationPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
