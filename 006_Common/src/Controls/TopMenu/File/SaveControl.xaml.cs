/*
 * Code-behind that only loads the control's XAML-defined content.
 */
namespace Common.Controls.TopMenu.File
{
    public partial class SaveControl
    {
        public SaveControl()
        {
            InitializeComponent();
        }
    }
}
