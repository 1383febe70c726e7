/*
 * A user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace PribeDex.Eyeshot.Controls.Properties
{
    public partial class OpenPropertiesControl : UserControl
    {        
        public OpenPropertiesControl()
        {
            InitializeComponent();
        }
    }
}
