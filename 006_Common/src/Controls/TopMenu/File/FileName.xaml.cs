/*
 * Loads the XAML content, then binds it to a FileNameViewModel resolved from the IoC container.
 */
using Common.InversionOfControl.Base;
using Common.ViewModels.FileControl;

namespace Common.Controls.TopMenu.File
{
    public partial class FileName
    {
        public FileName()
        {
            InitializeComponent();
            DataContext = IoC.Get<FileNameViewModel>();
        }
    }
}
