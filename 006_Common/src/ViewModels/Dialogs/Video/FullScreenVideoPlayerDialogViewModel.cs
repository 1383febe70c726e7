/*
 * Video dialog view model that adds nothing beyond BaseDialogViewModel's state and close command.
 */
namespace Common.ViewModels.Dialogs.Video
{
    public class FullScreenVideoPlayerDialogViewModel : BaseDialogViewModel
    {
        public FullScreenVideoPlayerDialogViewModel()
        {
        }
    }
}
