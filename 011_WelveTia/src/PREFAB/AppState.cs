/*
 * Singleton that exposes a bindable version text made of the executing assembly's file version
 * and, when a file name is set, that file name. It gets the file name view model from IoC and
 * listens to it weakly, rebuilding the text whenever FileName changes. PropertyChanged is raised
 * only when the text really differs from the previous one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Common.InversionOfControl.Base;
using Common.ViewModels.FileControl;

namespace PREFAB
{
	public sealed class AppState : INotifyPropertyChanged
	{
		private readonly string fileVersion;

		private readonly FileNameViewModel fileNameVm;

		private string version;

		/// <summary>
		/// Built by a static initializer, so the constructor, and its IoC lookup, runs when the
		/// class is first used.
		/// </summary>
		public static AppState Instance { get; } = new AppState();

		public string Version
		{
			get
			{
				return version;
			}
			private set
			{
				if (version != value)
				{
					version = value;
					this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Version"));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private AppState()
		{
			fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
			fileNameVm = IoC.Get<FileNameViewModel>();
			UpdateVersion();
			FileNameViewModel fileNameViewModel = fileNameVm;
			// The IoC lookup may return null; then only the file version is shown and no listener
			// is attached.
			if (fileNameViewModel != null)
			{
				// WeakEventManager keeps no strong reference from the file name view model to this
				// handler's target.
				WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(fileNameViewModel, "PropertyChanged", FileNameVm_PropertyChanged);
			}
		}

		private void FileNameVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "FileName")
			{
				UpdateVersion();
			}
		}

		private void UpdateVersion()
		{
			if (string.IsNullOrEmpty(fileNameVm?.FileName))
			{
				Version = fileVersion;
				return;
			}

			// Example: with file name A.str the text is the file version, an en dash, then A.str.
			Version = fileVersion + " – " + fileNameVm?.FileName;
		}
	}
}
