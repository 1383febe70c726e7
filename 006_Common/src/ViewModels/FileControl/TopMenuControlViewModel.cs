/*
 * Gives the top menu access to the file controls by holding the FileControlViewModel passed to the
 * constructor and exposing it as a notifying property.
 */
using Common.ViewModels.Base;

namespace Common.ViewModels.FileControl
{
    public sealed class TopMenuControlViewModel : BaseViewModel
    {
        public TopMenuControlViewModel(FileControlViewModel fileControlViewModel)
        {
            // This goes through the setter, so a non-null argument raises a change notification
            // during construction.
            FileControlViewModel = fileControlViewModel;
        }

        private FileControlViewModel _fileControlViewModel;

        public FileControlViewModel FileControlViewModel
        {
            get => _fileControlViewModel;
            set
            {
                if (Equals(_fileControlViewModel, value))
                    return;

                _fileControlViewModel = value;
                OnPropertyChanged();
            }
        }
    }
}
