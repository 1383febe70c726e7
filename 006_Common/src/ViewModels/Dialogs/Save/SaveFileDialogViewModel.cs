/*
 * Holds the settings and result of a save-file dialog: a title, a suggested file name, a starting
 * folder, the supported file filters and the chosen filter entry. Each setter returns early on an
 * unchanged value, so change notices fire only on real changes.
 */
using System.Collections.Generic;
using Common.FileManagement.SupportedFile;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs.Save
{
    public class SaveFileDialogViewModel : BaseViewModel
    {
        private string title;
        public string Title
        {
            get => title;
            set
            {
                if (title == value)
                    return;
                title = value;
                OnPropertyChanged();
            }
        }

        private string fileName;
        public string FileName
        {
            get => fileName;
            set
            {
                if (fileName == value)
                    return;
                fileName = value;
                OnPropertyChanged();
            }
        }

        private string initialDirectory;
        public string InitialDirectory
        {
            get => initialDirectory;
            set
            {
                if (initialDirectory == value)
                    return;
                initialDirectory = value;
                OnPropertyChanged();
            }
        }

        private IEnumerable<SupportedFile> filters;
        public IEnumerable<SupportedFile> Filters
        {
            get => filters;
            set
            {
                // Filters are compared by reference, so a new sequence with the same entries still
                // raises a notice.
                if (filters == value)
                    return;
                filters = value;
                OnPropertyChanged();
            }
        }

        private SupportedFile selectedValue;
        public SupportedFile SelectedValue
        {
            get => selectedValue;
            set
            {
                if (selectedValue == value)
                    return;
                selectedValue = value;
                OnPropertyChanged();
            }
        }
    }
}
