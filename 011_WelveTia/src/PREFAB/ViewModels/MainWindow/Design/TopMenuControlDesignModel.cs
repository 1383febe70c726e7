/*
 * Design-time data for the top menu. It uses the protected parameterless constructor, so no
 * services or worker exist, and it sets fixed display flags.
 */
namespace PREFAB.ViewModels.MainWindow.Design
{
    public sealed class TopMenuControlDesignModel : TopMenuControlViewModel
    {
        public static TopMenuControlDesignModel Instance => new TopMenuControlDesignModel();

        public TopMenuControlDesignModel()
        {
            IsViewMode = true;
            IsStudentVersion = false;
            IsVisibleImportFEMDesign = true;
            NoLicense = false;
        }
    }
}
