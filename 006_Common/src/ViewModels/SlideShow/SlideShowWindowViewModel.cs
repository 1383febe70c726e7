/*
 * Backs a dialog that shows a SlideShowViewModel with localized button captions and two optional
 * buttons. The caller supplies the behaviour of those buttons as Actions. The do-not-show-again
 * path runs its action and then closes the dialog. The download command runs DownloadPdfAction
 * directly and leaves the dialog open. Setting either action re-raises the matching command
 * property, so bindings fetch a command built around the new delegate.
 */
using System;
using System.Windows.Input;
using Common.InversionOfControl.Base;
using Common.Language.Dialogs;
using Common.Language.MainWindow;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Pages;

namespace Common.ViewModels.SlideShow
{
	public class SlideShowWindowViewModel : BaseDialogViewModel
	{
		private SlideShowViewModel slideShowViewModel;
		/// <summary>
		/// Captions are read from new language instances when the view model is created; changing
		/// them later goes through the setters, which notify bindings.
		/// </summary>
		private string cancelText = new MainWindowLanguage().Close;
		private string doNotShowAgainText = new DialogsLanguage().DoNotShowAgain;
		private string downloadAsPdfText = new DialogsLanguage().DownloadAsPdf;
		private bool showDoNotShowAgainButton;
		private bool showDownloadAsPdfButton;
		private Action doNotShowAgainAction;
		private Action downloadPdfAction;
		public SlideShowViewModel SlideShowViewModel
		{
			get => slideShowViewModel;
			set
			{
				if (Equals(slideShowViewModel, value))
				{
					return;
				}

				slideShowViewModel = value;

				OnPropertyChanged(nameof(SlideShowViewModel));
			}
		}

		public string CancelText
		{
			get => cancelText;
			set
			{
				if (string.Equals(cancelText, value))
				{
					return;
				}

				cancelText = value;

				OnPropertyChanged(nameof(CancelText));
			}
		}

		public string DoNotShowAgainText
		{
			get => doNotShowAgainText;
			set
			{
				if (string.Equals(doNotShowAgainText, value))
				{
					return;
				}

				doNotShowAgainText = value;

				OnPropertyChanged(nameof(DoNotShowAgainText));
			}
		}

		public string DownloadAsPdfText
		{
			get => downloadAsPdfText;
			set
			{
				if (string.Equals(downloadAsPdfText, value))
				{
					return;
				}

				downloadAsPdfText = value;

				OnPropertyChanged(nameof(DownloadAsPdfText));
			}
		}

		public bool ShowDoNotShowAgainButton
		{
			get => showDoNotShowAgainButton;
			set
			{
				if (showDoNotShowAgainButton == value)
				{
					return;
				}

				showDoNotShowAgainButton = value;

				OnPropertyChanged(nameof(ShowDoNotShowAgainButton));
			}
		}

		public bool ShowDownloadAsPdfButton
		{
			get => showDownloadAsPdfButton;
			set
			{
				if (showDownloadAsPdfButton == value)
				{
					return;
				}

				showDownloadAsPdfButton = value;

				OnPropertyChanged(nameof(ShowDownloadAsPdfButton));
			}
		}

		public Action DoNotShowAgainAction
		{
			get => doNotShowAgainAction;
			set
			{
				if (Equals(doNotShowAgainAction, value))
				{
					return;
				}

				doNotShowAgainAction = value;

				// DoNotShowAgainCommand calls through the property when it executes, so this
				// notification only makes bindings fetch a new command instance.
				OnPropertyChanged(nameof(DoNotShowAgainCommand));
				OnPropertyChanged(nameof(DoNotShowAgainAction));
			}
		}

		public Action DownloadPdfAction
		{
			get => downloadPdfAction;
			set
			{
				if (Equals(downloadPdfAction, value))
				{
					return;
				}

				downloadPdfAction = value;

				OnPropertyChanged(nameof(DownloadPdfCommand));
				OnPropertyChanged(nameof(DownloadPdfAction));
			}
		}

		public ICommand DoNotShowAgainCommand => new RelayCommand(DoNotShowAgain);
		/// <summary>
		/// Wraps whatever delegate DownloadPdfAction holds when this getter runs, which is why that
		/// action's setter raises DownloadPdfCommand.
		/// </summary>
		public ICommand DownloadPdfCommand => new RelayCommand(DownloadPdfAction);
		
		public void DoNotShowAgain()
		{
			// The action runs before Close. If the action throws, the dialog stays open.
			DoNotShowAgainAction();
			Close();
		}
	}
}
