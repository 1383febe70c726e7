/*
 * Holds the settings for an open-file dialog: a default extension, a title and the supported file
 * filters. Each setter raises a change notice only when its value changes.
 */
using System.Collections.Generic;
using Common.FileManagement.SupportedFile;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs.Open
{
    public class OpenFileDialogViewModel : BaseViewModel
    {
        private string defaultExtension;
        public string DefaultExtension
        {
            get => defaultExtension;
            set
            {
                if (defaultExtension == value)
                    return;
                defaultExtension = value;
                OnPropertyChanged();
            }
        }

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

        private IEnumerable<SupportedFile> filters ;
        public IEnumerable<SupportedFile> Filters
        {
            get => filters;
            set
            {
                // Filters are compared by reference, so a new sequence with the same entries still
                // raises a notice, and changing the current sequence in place raises none.
                if (filters == value)
                    return;
                filters = value;
                OnPropertyChanged();
            }
        }
    }
}
