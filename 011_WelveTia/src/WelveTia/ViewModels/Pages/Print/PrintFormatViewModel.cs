/*
 * Lets the user choose between a full-size and an A4 print format, a paper orientation rule and a
 * drawing paper size, and writes each choice straight into the project's print settings. Switching
 * the format also rebinds the four PDF page interfaces in the shared IoC kernel, so pages resolved
 * later follow the chosen format. Each setting has a save icon that shows while the project value
 * differs from the stored default. Its command copies the project value into the defaults and
 * hides the icon.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Common.Extensions;
using Common.InversionOfControl.Base;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using WelveTia.Print.LoadInformation;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Print.StoreyReactionInformation;
using WelveTia.Print.Summary;

namespace WelveTia.ViewModels.Pages.Print
{
	public class PrintFormatViewModel : BaseViewModel
	{
		/// <summary>
		/// Gives access to both the project's current print settings (PrintSettingsRepository) and
		/// the saved defaults (PrefabSettingsRepository.PrintSettings); the selection setters and
		/// save commands compare or copy between the two.
		/// </summary>
		private readonly IUnitOfWork unitOfWork;
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
		private bool isPrintFriendlyFormat;
		private PaperOrientation selectedPaperOrientation;
		private PaperSize selectedPaperSize;
		private bool isPrintFriendlyFormatSaveSettingsIconVisible;
		private bool isPaperOrientationSaveSettingsIconVisible;
		private bool isDrawingPaperSizeSaveSettingsIconVisible;

		public PrintFormatViewModel(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
			// Any stored format other than FullSizeFormat counts as print friendly, and the
			// SetPrintFormat call below then writes A4Format back for that case.
			this.isPrintFriendlyFormat = this.unitOfWork.PrintSettingsRepository.GetPrintFormat() != PrintFormat.FullSizeFormat;

			// Must follow the two assignments above, because SetPrintFormat reads both the unit of
			// work and this field; at load time it also sets up the page bindings and the format
			// icon.
			this.SetPrintFormat();

			// Orientation and size go into the fields directly, bypassing the setters, so nothing
			// is written back and their save icons start hidden.
			this.selectedPaperOrientation = this.unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
			this.selectedPaperSize = this.unitOfWork.PrintSettingsRepository.GetDrawingPaperSize();
		}

		/// <summary>
		/// Each read builds a new RelayCommand, so raising a change for this property makes a
		/// binding fetch a fresh instance.
		/// </summary>
		public ICommand SaveIsPrintFriendlyFormatAsDefaultSettingCommand => new RelayCommand(this.SaveIsPrintFriendlyFormatAsDefaultSetting);

		public ICommand PaperOrientationAsDefaultSettingCommand => new RelayCommand(this.PaperOrientationAsDefaultSetting);

		public ICommand DrawingPaperSizeAsDefaultSettingCommand => new RelayCommand(this.DrawingPaperSizeAsDefaultSetting);

		public bool IsPrintFriendlyFormatSaveSettingsIconVisible
		{
			get => this.isPrintFriendlyFormatSaveSettingsIconVisible;
			set
			{
				if (this.isPrintFriendlyFormatSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPrintFriendlyFormatSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsPaperOrientationSaveSettingsIconVisible
		{
			get => this.isPaperOrientationSaveSettingsIconVisible;
			set
			{
				if (this.isPaperOrientationSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isPaperOrientationSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsDrawingPaperSizeSaveSettingsIconVisible
		{
			get => this.isDrawingPaperSizeSaveSettingsIconVisible;
			set
			{
				if (this.isDrawingPaperSizeSaveSettingsIconVisible == value)
				{
					return;
				}

				this.isDrawingPaperSizeSaveSettingsIconVisible = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// A new list is built on each read, always in this order; only the first two entries carry
		/// a tooltip.
		/// </summary>
		public IEnumerable<ComboBoxEnumViewModel> PaperOrientations =>
			new List<ComboBoxEnumViewModel>
			{
				new ComboBoxEnumViewModel
				{
					Name = this.printingLanguage.BestFittedSmallestPaperSize, Enum = PaperOrientation.BestFittedSmallestPaperSize,
					ToolTip = this.printingLanguage.BestFitToolTip
				},
				new ComboBoxEnumViewModel
				{
					Name = this.printingLanguage.PaperOrientationBestFitted, Enum = PaperOrientation.PaperOrientationBestFitted,
					ToolTip = this.printingLanguage.BestOrientation
				},
				new ComboBoxEnumViewModel
				{
					Name = this.printingLanguage.PaperOrientationLandscape, Enum = PaperOrientation.Landscape
				},
				new ComboBoxEnumViewModel
				{
					Name = this.printingLanguage.PaperOrientationPortrait, Enum = PaperOrientation.Portrait
				}
			};

		/// <summary>
		/// Display names come from the enum member names, so A0 shows as "A0"; unlike the
		/// orientations, no language text is used.
		/// </summary>
		public IEnumerable<ComboBoxEnumViewModel> PaperSizes =>
			new List<ComboBoxEnumViewModel>
			{
				new ComboBoxEnumViewModel { Name = PaperSize.A0.ToString(), Enum = PaperSize.A0 },
				new ComboBoxEnumViewModel { Name = PaperSize.A1.ToString(), Enum = PaperSize.A1 },
				new ComboBoxEnumViewModel { Name = PaperSize.A2.ToString(), Enum = PaperSize.A2 },
				new ComboBoxEnumViewModel { Name = PaperSize.A3.ToString(), Enum = PaperSize.A3 },
				new ComboBoxEnumViewModel { Name = PaperSize.A4.ToString(), Enum = PaperSize.A4 }
			};

		public bool IsPrintFriendlyFormat
		{
			get => this.isPrintFriendlyFormat;
			set
			{
				if (this.isPrintFriendlyFormat == value)
				{
					return;
				}

				this.isPrintFriendlyFormat = value;
				// Tells bindings to re-read the command getter, which returns a new RelayCommand.
				this.OnPropertyChanged(nameof(SaveIsPrintFriendlyFormatAsDefaultSettingCommand));
				this.OnPropertyChanged();
				// Runs after the field is set because SetPrintFormat branches on the field, not on
				// a parameter.
				this.SetPrintFormat();
			}
		}

		/// <summary>
		/// Stores the format that matches the field, rebinds the page types and then refreshes the
		/// icon. Example: with the field true it stores A4Format and binds PdfSummaryPageA4 and its
		/// three siblings; if the default is FullSizeFormat, the icon turns visible.
		/// </summary>
		private void SetPrintFormat()
		{
			if (!this.isPrintFriendlyFormat)
			{
				// Switch off stores the full-size format and binds the page-scale page types.
				this.unitOfWork.PrintSettingsRepository.SetPrintFormat(PrintFormat.FullSizeFormat);

				// Rebind replaces the kernel's current binding for each interface, so later
				// resolutions of these four interfaces through IoC.Kernel get the page-scale
				// types.
				IoC.Kernel.Rebind<IPdfSummary>().To<PdfSummaryPageScale>();
				IoC.Kernel.Rebind<IPdfFloorPlans>().To<PdfFloorPlanPageScale>();
				IoC.Kernel.Rebind<IPdfStoreyPlaneLoads>().To<PdfStoreyPlaneLoadsPageScale>();
				IoC.Kernel.Rebind<IPdfElevationReactions>().To<PdfElevationReactionPageScale>();
			}
			else
			{
				// Switch on stores the A4 format and binds the A4 page types.
				this.unitOfWork.PrintSettingsRepository.SetPrintFormat(PrintFormat.A4Format);

				IoC.Kernel.Rebind<IPdfSummary>().To<PdfSummaryPageA4>();
				IoC.Kernel.Rebind<IPdfFloorPlans>().To<PdfFloorPlanPageA4>();
				IoC.Kernel.Rebind<IPdfStoreyPlaneLoads>().To<PdfStoreyPlaneLoadsPageA4>();
				IoC.Kernel.Rebind<IPdfElevationReactions>().To<PdfElevationReactionPageA4>();
			}

			// Runs after the write above, so the repository value read here is the one just
			// stored.
			this.IsPrintFriendlyFormatSaveSettingsIconVisible =
				this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFormat() !=
				this.unitOfWork.PrintSettingsRepository.GetPrintFormat();
		}

		public PaperOrientation SelectedPaperOrientation
		{
			get => this.selectedPaperOrientation;
			set
			{
				if (this.selectedPaperOrientation == value)
				{
					return;
				}

				this.selectedPaperOrientation = value;
				this.OnPropertyChanged();
				// The new value is stored first, so the comparison below reads it back from the
				// repository.
				this.unitOfWork.PrintSettingsRepository.SetPaperOrientationOptimization(this.selectedPaperOrientation);

				this.IsPaperOrientationSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetPaperOrientationOptimization() !=
					this.unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
			}
		}

		public PaperSize SelectedPaperSize
		{
			get => this.selectedPaperSize;
			set
			{
				if (this.selectedPaperSize == value)
				{
					return;
				}

				this.selectedPaperSize = value;
				this.OnPropertyChanged();
				// Same order as the orientation setter: the value is stored, then the stored value
				// is compared with the default.
				this.unitOfWork.PrintSettingsRepository.SetDrawingPaperSize(this.selectedPaperSize);

				this.IsDrawingPaperSizeSaveSettingsIconVisible =
					this.unitOfWork.PrefabSettingsRepository.PrintSettings.GetDrawingPaperSize() !=
					this.unitOfWork.PrintSettingsRepository.GetDrawingPaperSize();
			}
		}

		private void SaveIsPrintFriendlyFormatAsDefaultSetting()
		{
			// With the switch off the default becomes the full-size format; with it on, whatever format the
			// repository now holds.
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFormat(!this.isPrintFriendlyFormat
				? PrintFormat.FullSizeFormat
				: this.unitOfWork.PrintSettingsRepository.GetPrintFormat());

			// The default now equals the project value, so the icon is cleared without comparing
			// again.
			this.IsPrintFriendlyFormatSaveSettingsIconVisible = false;
		}

		private void PaperOrientationAsDefaultSetting()
		{
			// Reads the value from the repository rather than the field; both hold the same
			// orientation because the setter writes them together.
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetPaperOrientationOptimization(this.unitOfWork
				.PrintSettingsRepository.GetPaperOrientationOptimization());

			this.IsPaperOrientationSaveSettingsIconVisible = false;
		}

		private void DrawingPaperSizeAsDefaultSetting()
		{
			this.unitOfWork.PrefabSettingsRepository.PrintSettings.SetDrawingPaperSize(this.unitOfWork
				.PrintSettingsRepository.GetDrawingPaperSize());

			this.IsDrawingPaperSizeSaveSettingsIconVisible = false;
		}
	}
}
