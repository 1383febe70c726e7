/*
 * Sets up the main window with a view model bound to it and, when files are dropped, imports only
 * the first dropped path whose extension is .pfp, .prefab or .strfem; other paths are ignored.
 */
using System.Linq;

namespace WelveTia
{
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new Common.ViewModels.WindowViewModel(this);
        }
        void FileDragAndDrop(object sender, System.Windows.DragEventArgs e)
        {
            // The extension check ignores case, and a drop with no file list yields null.
            var droppedFilePaths = ((string[])e.Data.GetData(System.Windows.DataFormats.FileDrop, false))?.ToList().Where(x => System.IO.Path.GetExtension(x).ToLower() == ".pfp" || System.IO.Path.GetExtension(x).ToLower() == ".prefab" || System.IO.Path.GetExtension(x).ToLower() == ".strfem").ToList();
            if (droppedFilePaths == null || !droppedFilePaths.Any())
                return;
            Common.InversionOfControl.Base.IoC.Get<Common.FileManagement.IImport>().ImportFile(droppedFilePaths.First());
        }
    }
}
