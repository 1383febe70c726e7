/*
 * Holds what the merge list shows and uses for one PDF: a display name, the source path passed to
 * the merger, a preformatted size string and a thumbnail image path. Each setter returns early on
 * an ordinally equal value and otherwise raises PropertyChanged for that property alone.
 */
namespace Common.ViewModels.Pages
{
	public class PdfItemViewmodel : Base.BaseViewModel
	{
		private string fileName;
		private string filePath;
		private string fileSize;
		private string thumbnailPath;

		/// <summary>
		/// MergePdfViewModel.AddItem compares this value to reject duplicates.
		/// </summary>
		public string FileName
		{
			get => fileName;
			set
			{
				if (string.Equals(fileName, value))
				{
					return;
				}

				fileName = value;

				OnPropertyChanged(nameof(FileName));
			}
		}

		/// <summary>
		/// This path is quoted into the merge command line as an input.
		/// </summary>
		public string FilePath
		{
			get => filePath;
			set
			{
				if (string.Equals(filePath, value))
				{
					return;
				}

				filePath = value;

				OnPropertyChanged(nameof(FilePath));
			}
		}

		public string FileSize
		{
			get => fileSize;
			set
			{
				if (string.Equals(fileSize, value))
				{
					return;
				}

				fileSize = value;

				OnPropertyChanged(nameof(FileSize));
			}
		}

		public string ThumbnailPath
		{
			get => thumbnailPath;
			set
			{
				if (string.Equals(thumbnailPath, value))
				{
					return;
				}

				thumbnailPath = value;

				OnPropertyChanged(nameof(ThumbnailPath));
			}
		}
	}
}
