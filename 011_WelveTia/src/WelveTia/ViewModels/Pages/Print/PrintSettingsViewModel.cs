/*
 * Holds five print content options (AddExcel, PrintToolTipsTip, PrintCalculationChecks,
 * PrintTableOfContents and PrintEquilibriumCheck), each mirrored into the project's print settings
 * as it changes. Every option has a save icon that shows while the project value differs from the
 * stored default, and a save command that copies the value into the defaults and hides the icon.
 * The equilibrium option is hidden, and forced off in the project settings, when the project's
 * method is BasedOnFEMDesign. Loading goes through the property setters, and all five icons are
 * then set from fresh comparisons.
 */
using System.Windows.Input;
using Common.Extensions;
using Common.ViewModels.Base;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

namespace WelveTia.ViewModels.Pages.Print
{
	public class PrintSettingsViewModel : BaseViewModel
	{
		private readonly IUnitOfWork unitOfWork;
		private bool printToolTipsTip;
		private bool addExel;
		private bool printCalculationChecks;
		private bool printTableOfContents;
		private bool printEquilibriumCheck;
		/// <summary>
		/// Assigned only in the constructor; nothing else in the class changes it.
		/// </summary>
		private bool isPrintEquilibriumCheckVisible;
		private bool isPrintToolTipsTipSaveSettingsIconVisible;
		private bool isPrintAddExcelSaveSettingsIconVisible;
		private bool isPrintCalculationChecksSaveSettingsIconVisible;
		private bool isPrintTableOfContentsSaveSettingsIconVisible;
		private bool isPrintEquilibriumCheckSaveSettingsIconVisible;

		public PrintSettingsViewModel(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
			// The equilibrium check option is hidden for the method based on the analysis program, which has no plastic equilibrium to check.
			this.IsPrintEquilibriumCheckVisible = unitOfWork.OtherProjectInformationRepository.GetMethodEnum() != MethodEnum.BasedOnFEMDesign;

			// Forcing false before the values are loaded below means PrintEquilibriumCheck loads
			// as false, its setter is skipped, and the icon line compares the default with false.
			if (!this.IsPrintEquilibriumCheckVisible)
			{
				unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(false);
			}

			// Unlike the other views, these go through the property setters: each loaded true
			// value writes itself back to the repository and sets its icon from a comparison with
			// the default, while a false value equals the field's starting value and is skipped,
			// so the icons are set below.
			this.AddExcel = unitOfWork.PrintSettingsRepository.GetAddExcel();
			this.PrintToolTipsTip = unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();
			this.PrintCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
			this.PrintTableOfContents = unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
			this.PrintEquilibriumCheck = unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck();
			// Example: if the default AddExcel is true and the project value is false, the setter
			// above was skipped and only this line turns the icon on; with a project value of true
			// the setter already produced the same result.
			this.IsPrintAddExcelSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetAddExcel() != unitOfWork.PrintSettingsRepository.GetAddExcel();
			this.IsPrintToolTipsTipSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip() != unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();
			this.IsPrintCalculationChecksSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks() != unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
			this.IsPrintTableOfContentsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents() != unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
			// Runs after the forced false above, so with the option hidden the icon shows only
			// when the stored default is true.
			this.IsPrintEquilibriumCheckSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck() != unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck();
		}

		/// <summary>
		/// Each read returns a new RelayCommand; the matching option setter raises this property's
		/// change so that bindings pick up a fresh one.
		/// </summary>
		public ICommand SavePrintToolTipsTipAsDefaultSettingCommand => new RelayCommand(this.SavePrintToolTipsTipAsDefaultSetting);

		public ICommand SaveAddExcelAsDefaultSettingCommand => new RelayCommand(this.SaveAddExcelAsDefaultSetting);

		public ICommand SavePrintCalculationChecksAsDefaultSettingCommand => new RelayCommand(this.SavePrintCalculationChecksAsDefaultSetting);

		public ICommand SavePrintTableOfContentsAsDefaultSettingCommand => new RelayCommand(this.SavePrintTableOfContentsAsDefaultSetting);

		public ICommand SavePrintEquilibriumCheckAsDefaultSettingCommand => new RelayCommand(this.SavePrintEquilibriumCheckAsDefaultSetting);

		/// <summary>
		/// Raises a change only when the value actually changes.
		/// </summary>
		public bool IsPrintEquilibriumCheckVisible
		{
			get => this.isPrintEquilibriumCheckVisible;
			set
			{
				if (this.isPrintEquilibriumCheckVisible == value)
				{
					return;
				}

				this.isPrintEquilibriumCheckVisible = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Like the other four icon properties, it is set by its option's setter after each change
		/// and cleared by its save command.
		/// </summary>
		public bool IsPrintToolTipsTipSaveSettingsIconVisible
		{
			get => this.isPrintToolTipsTipSaveSettingsIconVisible;
			set
			{
				if (this.isPrintToolTipsTipSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintToolTipsTipSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintAddExcelSaveSettingsIconVisible
		{
			get => this.isPrintAddExcelSaveSettingsIconVisible;
			set
			{
				if (this.isPrintAddExcelSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintAddExcelSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintCalculationChecksSaveSettingsIconVisible
		{
			get => this.isPrintCalculationChecksSaveSettingsIconVisible;
			set
			{
				if (this.isPrintCalculationChecksSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintCalculationChecksSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintTableOfContentsSaveSettingsIconVisible
		{
			get => this.isPrintTableOfContentsSaveSettingsIconVisible;
			set
			{
				if (this.isPrintTableOfContentsSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintTableOfContentsSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPrintEquilibriumCheckSaveSettingsIconVisible
		{
			get => this.isPrintEquilibriumCheckSaveSettingsIconVisible;
			set
			{
				if (this.isPrintEquilibriumCheckSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintEquilibriumCheckSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool PrintToolTipsTip
		{
			get => this.printToolTipsTip;
			set
			{
				if (this.printToolTipsTip == value)
				{
					return;
				}

				this.printToolTipsTip = value;
				this.OnPropertyChanged(nameof(SavePrintToolTipsTipAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// Stored before the comparison below, which reads the value back from the
				// repository.
				this.unitOfWork.PrintSettingsRepository.SetPrintToolTipsTip(value);

				this.IsPrintToolTipsTipSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintToolTipsTip() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip();
			}
		}

		public bool AddExcel
		{
			get => this.addExel;
			set
			{
				if (this.addExel == value)
				{
					return;
				}

				this.addExel = value;
				this.OnPropertyChanged(nameof(SaveAddExcelAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// The repository setter here differs in name from the field addExel.
				this.unitOfWork.PrintSettingsRepository.SetAddExcel(value);

				this.IsPrintAddExcelSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetAddExcel() !=
					this.unitOfWork.PrintSettingsRepository.GetAddExcel();
			}
		}

		public bool PrintCalculationChecks
		{
			get => this.printCalculationChecks;
			set
			{
				if (this.printCalculationChecks == value)
				{
					return;
				}

				this.printCalculationChecks = value;
				this.OnPropertyChanged(nameof(SavePrintCalculationChecksAsDefaultSettingCommand));
				this.OnPropertyChanged();
				this.unitOfWork.PrintSettingsRepository.SetPrintCalculationChecks(value);

				this.IsPrintCalculationChecksSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintCalculationChecks() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks();
			}
		}

		public bool PrintTableOfContents
		{
			get => this.printTableOfContents;
			set
			{
				if (this.printTableOfContents == value)
				{
					return;
				}

				this.printTableOfContents = value;
				this.OnPropertyChanged(nameof(SavePrintTableOfContentsAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// Same store-then-compare order as the other option setters.
				this.unitOfWork.PrintSettingsRepository.SetPrintTableOfContents(value);

				this.IsPrintTableOfContentsSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTableOfContents() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintTableOfContents();
			}
		}

		public bool PrintEquilibriumCheck
		{
			get => this.printEquilibriumCheck;
			set
			{
				if (this.printEquilibriumCheck == value)
				{
					return;
				}

				this.printEquilibriumCheck = value;
				this.OnPropertyChanged(nameof(SavePrintEquilibriumCheckAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// Nothing here checks IsPrintEquilibriumCheckVisible, so a true value is stored
				// even while the option is hidden.
				this.unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(value);

				this.IsPrintEquilibriumCheckSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintEquilibriumCheck() !=
					this.unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck();
			}
		}

		/// <summary>
		/// Copies the field into the defaults. The field and the project setting agree because each
		/// setter writes both, so the icon is cleared without comparing.
		/// </summary>
		private void SavePrintToolTipsTipAsDefaultSetting()
		{
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintToolTipsTip(this.printToolTipsTip);

			this.IsPrintToolTipsTipSaveSettingsIconVisible = false;
		}

		private void SaveAddExcelAsDefaultSetting()
		{
			// Saves the addExel field, which the AddExcel setter keeps equal to the project
			// setting.
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetAddExcel(this.addExel);

			this.IsPrintAddExcelSaveSettingsIconVisible = false;
		}

		private void SavePrintCalculationChecksAsDefaultSetting()
		{
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintCalculationChecks(this.printCalculationChecks);

			this.IsPrintCalculationChecksSaveSettingsIconVisible = false;
		}

		private void SavePrintTableOfContentsAsDefaultSetting()
		{
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintTableOfContents(this.printTableOfContents);

			this.IsPrintTableOfContentsSaveSettingsIconVisible = false;
		}

		/// <summary>
		/// Right after loading with the option hidden the field is false, so saving at that point
		/// makes false the default.
		/// </summary>
		private void SavePrintEquilibriumCheckAsDefaultSetting()
		{
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintEquilibriumCheck(this.printEquilibriumCheck);

			this.IsPrintEquilibriumCheckSaveSettingsIconVisible = false;
		}
	}
}
