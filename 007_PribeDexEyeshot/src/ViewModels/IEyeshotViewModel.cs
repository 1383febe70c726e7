/*
 * Exposes image settings and a prefab viewport, plus Initialize and SavePreviewPicture operations.
 */
using PribeDex.Eyeshot.ImageBuilder;

namespace PribeDex.Eyeshot.ViewModels
{
    public interface IEyeshotViewModel
    {
        void Initialize();
        
        ImageSettings ImageSettings { get; }

        PrefabViewport PrefabViewport { get; }

        void SavePreviewPicture();
    }
}
