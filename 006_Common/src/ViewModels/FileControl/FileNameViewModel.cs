using System.IO;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.ViewModels.Base;

namespace Common.ViewModels.FileControl
{
    /// <summary>
    /// Which template file is opened
    /// </summary>
    public sealed class FileNameViewModel : BaseViewModel
    {
        private string fileName;
        private bool fileNameSet;

        /// <summary>
        /// Get the if set otherwise default file name
        /// </summary>
        public string FileName
        {
            get => fileName;
            private set
            {
                if (string.Equals(fileName, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                fileName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns whether the file name is set or if it the default name
        /// </summary>
        public bool FileNameSet
        {
            get => fileNameSet;
            set
            {
                if (fileNameSet == value)
                {
                    return;
                }
                fileNameSet = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Return the default file name
        /// </summary>
        public string DefaultFileName => IoC.Get<DefaultLanguage>().NoFile;

        /// <summary>
        /// Set the filename based on the full path
        /// </summary>
        /// <param name="fullFilePath"></param>
        public void SetFileNameFromFullPath(string fullFilePath)
        {
            // Null or empty only clears FileNameSet and keeps the previous FileName; the view is
            // expected to show DefaultFileName then.
            if (!string.IsNullOrEmpty(fullFilePath))
            {
                // Example: "C:\work\beam.fdm" gives "beam".
                FileName = Path.GetFileNameWithoutExtension(fullFilePath);
                FileNameSet = true;
                return;
            }
            FileNameSet = false;
        }
    }
}
