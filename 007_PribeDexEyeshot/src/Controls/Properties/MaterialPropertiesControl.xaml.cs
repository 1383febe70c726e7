/*
 * A tree view item without code-behind logic; its constructor only loads the paired XAML markup.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    /// <summary>
    ///     Interaction logic for MaterialPropertiesControl.xaml
    /// </summary>
    public partial class MaterialPropertiesControl : TreeViewItem
    {
        public MaterialPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
