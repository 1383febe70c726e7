/*
 * Drives the print header options: whether to print the company logo and the user information,
 * plus the ControlledByUser text. The two toggles are stored in the project's print settings as
 * they change. Each has a save icon that shows when it differs from the stored default, and a
 * command that makes the current value the default. The text is written to the other project
 * information and has no default or icon. The logo toggle is offered only when the configured logo
 * file exists.
 */
using System;
using System.IO;
using System.Windows.Input;
using Common.File.IO.Settings;
using Common.ViewModels.Base;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

namespace WelveTia.ViewModels.Pages.Print
{
	public class PrintHeaderViewModel : BaseViewModel
	{
		private readonly IUnitOfWork unitOfWork;
		private bool printCompanyLogo;
		private bool printUserInformation;
		private string controlledByUser;
		private bool showCompanyLogoToggle;
		private bool isPrintCompanyLogoSaveSettingsIconVisible;
		private bool isPrintUserInformationSaveSettingsIconVisible;

		public PrintHeaderViewModel(IUnitOfWork unitOfWork, IDatabaseSettings databaseSettings)
		{
			this.unitOfWork = unitOfWork;
			// Read once here; the property has no setter, so a change of mode after construction
			// does not reach it.
			this.IsPrefabInViewerMode = unitOfWork.DefaultProjectInformationRepository.GetIsInViewerMode();

			// File.Exists returns false for a null, empty or missing path, so in those cases the
			// toggle stays hidden; nothing in this class hides it again once shown.
			if (File.Exists(databaseSettings.GetSettings().CompanyLogoFilePath))
			{
				this.ShowCompanyLogoToggle = true;
			}

			// Loaded into the fields, bypassing the setters, so nothing is written back and both
			// save icons start hidden.
			this.printCompanyLogo = unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo();
			this.printUserInformation = unitOfWork.PrintSettingsRepository.GetPrintUserInformation();
			this.controlledByUser = unitOfWork.OtherProjectInformationRepository.GetControlledByUser();
		}

		public ICommand SavePrintCompanyLogoAsDefaultSettingCommand => new RelayCommand(this.SavePrintCompanyLogoAsDefaultSetting);

		public ICommand SavePrintUserInformationAsDefaultSettingCommand => new RelayCommand(this.SavePrintUserInformationAsDefaultSetting);

		public bool IsPrefabInViewerMode { get; }

		public bool ShowCompanyLogoToggle
		{
			get => this.showCompanyLogoToggle;
			set
			{
				if (this.showCompanyLogoToggle == value)
				{
					return;
				}

				this.showCompanyLogoToggle = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintCompanyLogoSaveSettingsIconVisible
		{
			get => this.isPrintCompanyLogoSaveSettingsIconVisible;
			set
			{
				if (this.isPrintCompanyLogoSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintCompanyLogoSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintUserInformationSaveSettingsIconVisible
		{
			get => this.isPrintUserInformationSaveSettingsIconVisible;
			set
			{
				if (this.isPrintUserInformationSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintUserInformationSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool PrintCompanyLogo
		{
			get => this.printCompanyLogo;
			set
			{
				if (this.printCompanyLogo == value)
				{
					return;
				}

				this.printCompanyLogo = value;
				this.OnPropertyChanged(nameof(SavePrintCompanyLogoAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// Stored before the comparison so that the repository read below returns the new
				// value.
				this.unitOfWork.PrintSettingsRepository.SetPrintCompanyLogo(value);

				this.IsPrintCompanyLogoSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCompanyLogo() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo();
			}
		}

		public bool PrintUserInformation
		{
			get => this.printUserInformation;
			set
			{
				if (this.printUserInformation == value)
				{
					return;
				}

				this.printUserInformation = value;
				this.OnPropertyChanged(nameof(SavePrintUserInformationAsDefaultSettingCommand));
				this.OnPropertyChanged();
				this.unitOfWork.PrintSettingsRepository.SetPrintUserInformation(value);

				this.IsPrintUserInformationSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintUserInformation() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintUserInformation();
			}
		}

		public string ControlledByUser
		{
			get => this.controlledByUser;
			set
			{
				// The comparison is ordinal, so a change in letter case alone still counts as a
				// change and is saved.
				if (string.Equals(this.controlledByUser, value, StringComparison.Ordinal))
				{
					return;
				}

				// The repository is written before the field, so if that call throws, the field
				// keeps the old value and no change is raised.
				this.unitOfWork.OtherProjectInformationRepository.SetControlledByUser(value);
				this.controlledByUser = value;
				this.OnPropertyChanged();
			}
		}

		private void SavePrintCompanyLogoAsDefaultSetting()
		{
			// Saves the field, which matches the project setting because the setter writes both
			// together.
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintCompanyLogo(this.printCompanyLogo);

			this.IsPrintCompanyLogoSaveSettingsIconVisible = false;
		}

		private void SavePrintUserInformationAsDefaultSetting()
		{
			// As with the logo, the field is saved and the icon cleared without a fresh
			// comparison.
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintUserInformation(this.printUserInformation);

			this.IsPrintUserInformationSaveSettingsIconVisible = false;
		}
	}
}
