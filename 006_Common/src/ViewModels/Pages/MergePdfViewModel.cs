/*
 * Keeps an ordered list of PDF items and merges them into one file with an external Java process.
 * Items arrive one at a time through IncomingItemViewModel and ItemReceivedCommand, or in bulk
 * through a browse dialog that renders a JPEG thumbnail of each file's first page. The item
 * properties act as command parameters: a view sets InsertedItemViewModel and TargetItemViewModel,
 * or RemovedItemViewModel, and then executes the matching command. The commands reorder or shrink
 * the list in place. After each change to the item count, UpdateBindings recomputes the merge
 * button and drag-area flags. Whether Java is present is checked once, in the constructor, from
 * the registry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Microsoft.Win32;
using PDFtoImage;
using SkiaSharp;
using Common.DataModels;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Language.SaveFileControl;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.Save;

namespace Common.ViewModels.Pages
{
	public sealed class MergePdfViewModel : Base.BaseViewModel
	{
		private readonly IDefaultFileLocations defaultFileLocations;
		private readonly SaveFileControlLanguage saveFileControlLanguage = new SaveFileControlLanguage();
		private readonly ObservableCollection<PdfItemViewmodel> pdfList;
		private PdfItemViewmodel insertedItemViewModel;
		private PdfItemViewmodel targetItemViewModel;
		private PdfItemViewmodel incomingItemViewModel;
		private PdfItemViewmodel removedItemViewModel;
		private bool isMergeButtonEnabled;
		private bool isDragFilesButtonVisible;
		private bool isJavaInstalled;

		public MergePdfViewModel(IDefaultFileLocations defaultFileLocations)
		{
			this.defaultFileLocations = defaultFileLocations;

            // The registry is checked once, so installing Java later needs a new view model for
            // the flag to change.
            IsJavaInstalled = this.CheckJavaInstalled();

			pdfList = new ObservableCollection<PdfItemViewmodel>();
		}

		public IEnumerable<PdfItemViewmodel> PdfList => pdfList;

		public PdfItemViewmodel InsertedItemViewModel
		{
			get => insertedItemViewModel;
			set
			{
				if (Equals(insertedItemViewModel, value))
				{
					return;
				}

				insertedItemViewModel = value;

				// Raising the command's name makes bindings re-read ItemInsertedCommand, which
				// builds a new RelayCommand on every get.
				OnPropertyChanged(nameof(ItemInsertedCommand));
				OnPropertyChanged(nameof(InsertedItemViewModel));
			}
		}

		public PdfItemViewmodel TargetItemViewModel
		{
			get => targetItemViewModel;
			set
			{
				if (Equals(targetItemViewModel, value))
				{
					return;
				}

				targetItemViewModel = value;

				OnPropertyChanged(nameof(ItemInsertedCommand));
				OnPropertyChanged(nameof(TargetItemViewModel));
			}
		}

		public PdfItemViewmodel IncomingItemViewModel
		{
			get => incomingItemViewModel;
			set
			{
				if (Equals(incomingItemViewModel, value))
				{
					return;
				}

				incomingItemViewModel = value;

				OnPropertyChanged(nameof(ItemReceivedCommand));
				OnPropertyChanged(nameof(IncomingItemViewModel));
			}
		}

		public PdfItemViewmodel RemovedItemViewModel
		{
			get => removedItemViewModel;
			set
			{
				if (Equals(removedItemViewModel, value))
				{
					return;
				}

				removedItemViewModel = value;

				OnPropertyChanged(nameof(ItemRemovedCommand));
				OnPropertyChanged(nameof(RemovedItemViewModel));
			}
		}

		public bool IsMergeButtonEnabled
		{
			get => isMergeButtonEnabled;
			set
			{
				if (isMergeButtonEnabled == value)
				{
					return;
				}

				isMergeButtonEnabled = value;

				OnPropertyChanged(nameof(IsMergeButtonEnabled));
			}
		}

		public bool IsDragFilesButtonVisible
		{
			get => isDragFilesButtonVisible;
			set
			{
				if (isDragFilesButtonVisible == value)
				{
					return;
				}

				isDragFilesButtonVisible = value;

				OnPropertyChanged(nameof(IsDragFilesButtonVisible));
			}
		}

		public bool IsJavaInstalled
		{
			get => isJavaInstalled;
			set
			{
				if (isJavaInstalled == value)
				{
					return;
				}

				isJavaInstalled = value;

				OnPropertyChanged(nameof(IsJavaInstalled));
			}
		}

		/// <summary>
		/// Each getter returns a new command. The commands read their inputs from the item
		/// properties at execution time, so those properties must be set before a command executes.
		/// </summary>
		public ICommand ItemReceivedCommand => new RelayCommand(AddItem);
		public ICommand ItemRemovedCommand => new RelayCommand(RemoveItem);
		public ICommand ItemInsertedCommand => new RelayCommand(InsertItem);
		public ICommand DeleteItemCommand => new RelayParameterizedCommand(DeleteItem);
		public ICommand MergePdfCommand => new RelayCommand(MergePdf);
		public ICommand BrowseFilesCommand => new RelayCommand(BrowseFiles);

		public void AddItem()
		{
			// Duplicates are judged by FileName alone, so a second item with the same FileName is
			// ignored even if its FilePath differs. A null incoming item is also ignored.
			if (IncomingItemViewModel != null && pdfList.All(x => x.FileName != IncomingItemViewModel.FileName))
			{
				pdfList.Add(IncomingItemViewModel);

				UpdateBindings();
			}
		}

		public void RemoveItem()
		{
			// Removing null or an item that is not in the list leaves the list as it is, but the
			// bindings are still refreshed.
			pdfList.Remove(RemovedItemViewModel);

			UpdateBindings();
		}

		internal void InsertItem()
		{
			// Moves the dragged item to the target's current index, so the dragged item takes the
			// target's place. Example: with A,B,C, dropping C onto A gives indexes 2 and 0, and
			// Move(2,0) yields C,A,B. If either item is absent, nothing changes.
			if (InsertedItemViewModel == TargetItemViewModel)
			{
				return;
			}

			int insertIndex = pdfList.IndexOf(InsertedItemViewModel);
			int targetIndex = pdfList.IndexOf(TargetItemViewModel);

			if (insertIndex != -1 && targetIndex != -1)
			{
				pdfList.Move(insertIndex, targetIndex);
			}
		}

		internal void InsertItemAfter(PdfItemViewmodel insertedItemViewmodel, PdfItemViewmodel targetItemViewmodel)
		{
			if (insertedItemViewmodel == targetItemViewmodel)
			{
				return;
			}

			// Example: with A,B,C, inserting C after A gives indexes 2 and 0, and Move(2,1) yields
			// A,C,B.
			int insertIndex = pdfList.IndexOf(insertedItemViewmodel);
			int targetIndex = pdfList.IndexOf(targetItemViewmodel);

			if (insertIndex != -1 && targetIndex != -1)
			{
				// targetIndex + 1 is capped at the last index: dropping after the last item would
				// give Count, which Move rejects.
				pdfList.Move(insertIndex, System.Math.Min(targetIndex + 1, pdfList.Count - 1));
			}
		}

		private void DeleteItem(object param)
		{
			// A parameter that is null or not a PdfItemViewmodel is ignored.
			PdfItemViewmodel itemViewModel = param as PdfItemViewmodel;

			if (itemViewModel == null)
			{
				return;
			}

			if (PdfList.Contains(itemViewModel))
			{
				pdfList.Remove(itemViewModel);

				UpdateBindings();
			}
		}

		private void MergePdf()
		{
			// Fewer than two inputs does nothing, which matches the rule for IsMergeButtonEnabled.
			if (pdfList.Count < 2)
			{
				return;
			}

			SaveFileDialogViewModel saveFileDialogViewModel = new SaveFileDialogViewModel()
			{
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						FileType = FileTypes.PREFAB,
						Name = "PDF",
						Extensions = new List<string> {"PDF"}
					}
				},
				Title = saveFileControlLanguage.SaveAs
			};

			string filePath = IoC.UI.SaveFileDialog(saveFileDialogViewModel);

			// Nothing is merged when no output path comes back from the dialog.
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}

			// The jar is resolved from a Resources folder under the current working directory, so
			// the merge depends on the process's working directory.
			string pdfMergeApp = Path.Combine(Directory.GetCurrentDirectory() + "\\Resources", "pdfbox-app-3.0.7.jar");
			IoC.Logger.Info(pdfMergeApp);

			// Builds -jar "<jar>" merge -i="<first>" -i="<second>" ... -o="<output>". The inputs
			// are passed in the list's current order.
			string arguments = "-jar \"" + pdfMergeApp + "\" merge ";

			foreach (PdfItemViewmodel item in pdfList)
			{
				arguments = arguments + "-i=\"" + item.FilePath + "\" ";
			}

			arguments = arguments + "-o=\"" + filePath + "\"";

			// Because UseShellExecute is false, java is located through the system search path,
			// and no console window is created.
			Process process = Process.Start(
				new ProcessStartInfo
				{
					FileName = "java",
					Arguments = arguments,
					CreateNoWindow = true,
					UseShellExecute = false,
					WindowStyle = ProcessWindowStyle.Hidden
				});

			if (process == null)
			{
				return;
			}

			// The wait cursor stays on while the loop polls HasExited on the calling thread, so
			// this method returns only after java exits.
			Mouse.OverrideCursor = Cursors.Wait;

			do
			{
			} while (!process.HasExited);

			Mouse.OverrideCursor = null;
		}

		private void BrowseFiles()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				DefaultExt = ".pdf",
				Filter = "PDF Files (*.pdf)|*.pdf",
				Multiselect = true,
				Title = "Select PDF files"
			};

			// ShowDialog returns bool?, and anything other than true stops here.
			if (openFileDialog.ShowDialog() != true)
			{
				return;
			}

			// Browsed files are added without the FileName duplicate check that AddItem applies.
			foreach (string file in openFileDialog.FileNames)
			{
				PdfItemViewmodel pdfItemViewmodel = CreateImageFromPdf(file);
				pdfList.Add(pdfItemViewmodel);
			}

			UpdateBindings();
		}

		private void UpdateBindings()
		{
			// Merging needs at least two files. The drag-files flag is true as soon as one file is
			// present.
			IsMergeButtonEnabled = pdfList.Count > 1;

			IsDragFilesButtonVisible = pdfList.Count > 0;
		}

		internal PdfItemViewmodel CreateImageFromPdf(string file)
		{
			// Each thumbnail gets a new GUID file name in the user directory, so browsing the same
			// PDF twice writes two JPEG files.
			Guid guid = Guid.NewGuid();
			string directory = defaultFileLocations.UserDirectoryLocation;
			string path = $"{directory}\\{guid}.jpg";

			string nameWithoutExtension = Path.GetFileNameWithoutExtension(file);
			RenderOptions renderOptions = new RenderOptions(25);

			using (FileStream inputStream = new FileStream(file, FileMode.Open, FileAccess.Read))
			{
				// Page index 0 is the first page. The input stream is disposed by the using block
				// once the JPEG has been saved.
				Conversion.SaveJpeg(path, inputStream, 0, false, null, renderOptions);
			}

			return new PdfItemViewmodel
			{
				FileName = nameWithoutExtension,
				FilePath = file,
				FileSize = $"{new FileInfo(file).Length / 1024} KB",
				ThumbnailPath = path
			};
		}

		private bool CheckJavaInstalled()
		{
			// Looks only under this HKLM key. Its CurrentVersion value names a subkey, and Java
			// counts as installed when that subkey exists. JavaHome is only written to the
			// console.
			const string registryKey = "SOFTWARE\\JavaSoft\\Java Runtime Environment";

			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryKey))
			{
				if (key == null)
				{
					return false;
				}

				string version = key.GetValue("CurrentVersion")?.ToString();

				if (string.IsNullOrEmpty(version))
				{
					return false;
				}

				using (Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(version))
				{
					if (subKey == null)
					{
						return false;
					}

					string javaHome = subKey.GetValue("JavaHome")?.ToString();

					Console.WriteLine("Java is installed. Version: " + version + ", Path: " + javaHome);

					return true;
				}
			}
		}
	}
}
