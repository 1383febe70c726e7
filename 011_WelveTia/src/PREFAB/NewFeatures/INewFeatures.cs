/*
 * Exposes a version number string together with a slide show view model.
 */
using Common.ViewModels.Pages;

namespace PREFAB.NewFeatures;

public interface INewFeatures
{
    public string VersionNumber { get; }
    public SlideShowViewModel SlideShowViewModel { get; }
}
