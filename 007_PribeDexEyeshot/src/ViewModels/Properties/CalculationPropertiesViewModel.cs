/*
 * Shows capacity utilization percentages for the elements the user has selected, in six groups:
 * four concrete checks (compression, tension, shear and detach) and two anchorage checks
 * (compression and tension). Each group has a value text, a visibility flag, an over-capacity flag
 * and a tooltip. SelectionChanged hides every group, fills the concrete groups when any wall or
 * plate is selected, and fills the anchorage groups for selected rebar anchorages that the
 * joined-mark service can resolve. The constructor hooks UpdateUtilizationValues to the
 * load-combination selection command, so changing the combination rebuilds the selection from the
 * element handler and runs the same path. Each Set method reads either the maximum over all load
 * combinations (empty Guid) or the value for one combination, and formats the result as a single
 * value or a range.
 */
using Common.ExtensionMethods;
using Common.ViewModels.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PribeDex.Eyeshot.ViewModels.Properties
{
	/// <summary>
	/// Bindable view model for the calculation panel; every property setter raises PropertyChanged
	/// only when the value really changes, so rewriting equal values during a recalculation does
	/// not notify the view.
	/// </summary>
	public class CalculationPropertiesViewModel : BaseViewModel
	{
		/// <summary>
		/// Supplies the persisted expand state of the panel and the load-combination lookup used to
		/// turn Guids into ordered names for the tooltips.
		/// </summary>
		private readonly IUnitOfWork               unitOfWork;
		/// <summary>
		/// Source of all element definitions (used to rebuild the selection) and of the rebar truss
		/// anchorages that are matched against selected anchorage elements.
		/// </summary>
		private readonly IElementJoinedMarkService elementJoinedMarkService;

		/// <summary>
		/// Backing fields for the bound properties; each check has a utilization text, a visible
		/// flag, an exceed-capacity flag and a tooltip that lists the governing load combinations.
		/// </summary>
		private bool   calculationIsExpanded;
		private bool   calculationIsVisible;
		private string concreteCompressionUtilization;
		private bool   concreteCompressionVisible;
		private bool   concreteCompressionExceedCapacity;
		private string concreteCompressionTooltip;
		private string concreteTensionUtilization;
		private bool   concreteTensionVisible;
		private bool   concreteTensionExceedCapacity;
		private string concreteTensionTooltip;
		private string concreteShearUtilization;
		private bool   concreteShearVisible;
		private bool   concreteShearExceedCapacity;
		private string concreteShearTooltip;
		private string concreteDetachUtilization;
		private bool   concreteDetachVisible;
		private bool   concreteDetachExceedCapacity;
		private string concreteDetachTooltip;
		private string anchorageCompressionUtilization;
		private bool   anchorageCompressionVisible;
		private bool   anchorageCompressionExceedCapacity;
		private string anchorageCompressionTooltip;
		private string anchorageTensionUtilization;
		private bool   anchorageTensionVisible;
		private bool   anchorageTensionExceedCapacity;
		private string anchorageTensionTooltip;

		/// <summary>
		/// Shared scene view model that provides the selected load combination, the loading flag,
		/// the selection handler and both capacity utilization managers.
		/// </summary>
		public EyeshotViewModel EyeshotViewModel { get; }

		public CalculationPropertiesViewModel(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, EyeshotViewModel eyeshotViewModel)
		{
			this.unitOfWork               = unitOfWork;
			this.elementJoinedMarkService = elementJoinedMarkService;
			this.EyeshotViewModel         = eyeshotViewModel;

			// Assigning the command replaces whatever command the scene view model held, so only
			// the most recently constructed panel reacts to a change of load combination.
			this.EyeshotViewModel.LoadCombinationSelectionChangedCommand = new RelayCommand(this.UpdateUtilizationValues);

			// Goes through the property setter: when the stored value is true it differs from the
			// default false, so the setter runs and writes the same value back to the repository;
			// a stored false returns early.
			this.CalculationIsExpanded = this.unitOfWork.PrefabSettingsRepository.GetIsCalculationExpandedEyeshot();
		}

		/// <summary>
		/// Shows or hides the whole calculation section; SelectionChanged sets it to true only when
		/// at least one concrete or anchorage group was filled.
		/// </summary>
		public bool CalculationIsVisible
		{
			get => calculationIsVisible;
			set
			{
				if( calculationIsVisible == value )
				{
					return;
				}

				calculationIsVisible = value;
				this.OnPropertyChanged();
			}
		}
		
		/// <summary>
		/// Expand state of the section, restored in the constructor and saved to the prefab
		/// settings repository on every real change.
		/// </summary>
		public bool CalculationIsExpanded
		{
			get => calculationIsExpanded;
			set
			{
				if( calculationIsExpanded == value )
				{
					return;
				}

				calculationIsExpanded = value;
				this.OnPropertyChanged();

				// Saving happens after the notification and only when the value changed, because
				// equal values return earlier.
				this.unitOfWork.PrefabSettingsRepository.SetIsCalculationExpandedEyeshot(this.calculationIsExpanded);
			}
		}

		public string ConcreteCompressionUtilization
		{
			get => concreteCompressionUtilization;
			set
			{
				// Ordinal comparison means a change in case or culture-specific form still counts
				// as a change and raises a notification.
				if( string.Equals(concreteCompressionUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteCompressionUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteCompressionVisible
		{
			get => concreteCompressionVisible;
			set
			{
				if( concreteCompressionVisible == value )
				{
					return;
				}

				concreteCompressionVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteCompressionExceedCapacity
		{
			get => concreteCompressionExceedCapacity;
			set
			{
				if( concreteCompressionExceedCapacity == value )
				{
					return;
				}

				concreteCompressionExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteCompressionTooltip
		{
			get => concreteCompressionTooltip;
			set
			{
				if( string.Equals(concreteCompressionTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteCompressionTooltip = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteTensionUtilization
		{
			get => concreteTensionUtilization;
			set
			{
				if( string.Equals(concreteTensionUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteTensionUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteTensionVisible
		{
			get => concreteTensionVisible;
			set
			{
				if( concreteTensionVisible == value )
				{
					return;
				}

				concreteTensionVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteTensionExceedCapacity
		{
			get => concreteTensionExceedCapacity;
			set
			{
				if( concreteTensionExceedCapacity == value )
				{
					return;
				}

				concreteTensionExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteTensionTooltip
		{
			get => concreteTensionTooltip;
			set
			{
				if( string.Equals(concreteTensionTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteTensionTooltip = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteShearUtilization
		{
			get => concreteShearUtilization;
			set
			{
				if( string.Equals(concreteShearUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteShearUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteShearVisible
		{
			get => concreteShearVisible;
			set
			{
				if( concreteShearVisible == value )
				{
					return;
				}

				concreteShearVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteShearExceedCapacity
		{
			get => concreteShearExceedCapacity;
			set
			{
				if( concreteShearExceedCapacity == value )
				{
					return;
				}

				concreteShearExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteShearTooltip
		{
			get => concreteShearTooltip;
			set
			{
				if( string.Equals(concreteShearTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteShearTooltip = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteDetachUtilization
		{
			get => concreteDetachUtilization;
			set
			{
				if( string.Equals(concreteDetachUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteDetachUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteDetachVisible
		{
			get => concreteDetachVisible;
			set
			{
				if( concreteDetachVisible == value )
				{
					return;
				}

				concreteDetachVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool ConcreteDetachExceedCapacity
		{
			get => concreteDetachExceedCapacity;
			set
			{
				if( concreteDetachExceedCapacity == value )
				{
					return;
				}

				concreteDetachExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string ConcreteDetachTooltip
		{
			get => concreteDetachTooltip;
			set
			{
				if( string.Equals(concreteDetachTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				concreteDetachTooltip = value;
				this.OnPropertyChanged();
			}
		}

		public string AnchorageCompressionUtilization
		{
			get => anchorageCompressionUtilization;
			set
			{
				if( string.Equals(anchorageCompressionUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				anchorageCompressionUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool AnchorageCompressionVisible
		{
			get => anchorageCompressionVisible;
			set
			{
				if( anchorageCompressionVisible == value )
				{
					return;
				}

				anchorageCompressionVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool AnchorageCompressionExceedCapacity
		{
			get => anchorageCompressionExceedCapacity;
			set
			{
				if( anchorageCompressionExceedCapacity == value )
				{
					return;
				}

				anchorageCompressionExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string AnchorageCompressionTooltip
		{
			get => anchorageCompressionTooltip;
			set
			{
				if( string.Equals(anchorageCompressionTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				anchorageCompressionTooltip = value;
				this.OnPropertyChanged();
			}
		}

		public string AnchorageTensionUtilization
		{
			get => anchorageTensionUtilization;
			set
			{
				if( string.Equals(anchorageTensionUtilization, value, StringComparison.Ordinal) )
				{
					return;
				}

				anchorageTensionUtilization = value;
				this.OnPropertyChanged();
			}
		}

		public bool AnchorageTensionVisible
		{
			get => anchorageTensionVisible;
			set
			{
				if( anchorageTensionVisible == value )
				{
					return;
				}

				anchorageTensionVisible = value;
				this.OnPropertyChanged();
			}
		}

		public bool AnchorageTensionExceedCapacity
		{
			get => anchorageTensionExceedCapacity;
			set
			{
				if( anchorageTensionExceedCapacity == value )
				{
					return;
				}

				anchorageTensionExceedCapacity = value;
				this.OnPropertyChanged();
			}
		}

		public string AnchorageTensionTooltip
		{
			get => anchorageTensionTooltip;
			set
			{
				if( string.Equals(anchorageTensionTooltip, value, StringComparison.Ordinal) )
				{
					return;
				}

				anchorageTensionTooltip = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Recomputes every utilization group for the given selection on a thread-pool thread; when
		/// the scene is loading data it returns at once and leaves the panel as it was.
		/// </summary>
		public async Task SelectionChanged(IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection)
		{
			if( this.EyeshotViewModel.IsLoadingData )
			{
				return;
			}

			// The property setters run inside this task, so their change notifications are raised
			// on the background thread and not on the caller's thread.
			await Task.Run(() =>
			{
				// Becomes true when either the concrete or the anchorage block fills values; it
				// decides the final CalculationIsVisible.
				bool anyItemSelected = false;

				// Hide all values in order to recalculate.
				this.ConcreteCompressionVisible = false;
				// Only the visibility flags are reset here; the old texts, flags and tooltips stay
				// in the fields until a Set method overwrites them.
				this.ConcreteTensionVisible     = false;
				this.ConcreteShearVisible       = false;
				this.ConcreteDetachVisible      = false;
				this.AnchorageCompressionVisible = false;
				this.AnchorageTensionVisible     = false;

				// The concrete checks apply only to walls and plates; this check ensures each
				// concrete Set method receives a non-empty selection, which it filters again
				// itself.
				if( elementSelection.Any(x => (x.Mark.Type == ElementType.Wall || x.Mark.Type == ElementType.Plate)) )
				{
					// The selected load combination's Guid decides the mode: an empty Guid means
					// the maximum over all combinations plus a tooltip, any other Guid means that
					// single combination.
					this.SetConcreteCompressionUtilization(elementSelection, this.EyeshotViewModel.SelectedLoadCombination.Guid);
					this.SetConcreteTensionUtilization(elementSelection, this.EyeshotViewModel.SelectedLoadCombination.Guid);
					this.SetConcreteShearUtilization(elementSelection, this.EyeshotViewModel.SelectedLoadCombination.Guid);
					this.SetConcreteDetachUtilization(elementSelection, this.EyeshotViewModel.SelectedLoadCombination.Guid);

					anyItemSelected = true;

					// Show concrete values.
					this.ConcreteCompressionVisible = true;
					this.ConcreteTensionVisible     = true;
					this.ConcreteShearVisible       = true;
					this.ConcreteDetachVisible      = true;
				}

				// Maps every rebar truss anchorage known to the service by its truss element Guid;
				// ToDictionary throws if two anchorages share the same truss element Guid.
				Dictionary<Guid, IAnchorage> anchoragesInSelection = this.elementJoinedMarkService.GetRebarTrussElements().ToDictionary(x => x.Truss.Element.Guid, y => y);
				List<IAnchorage>             anchorages            = new List<IAnchorage>();
				// Only selected elements marked as rebar anchorage are looked up; a Guid with no
				// matching truss anchorage is skipped, so the list can stay empty even with
				// anchorages selected.
				foreach( Guid guid in elementSelection.Where(x => x.Mark.Type == ElementType.RebarAnchorage).Select(x => x.Element.Guid) )
				{
					if( anchoragesInSelection.TryGetValue(guid, out IAnchorage anchorage) )
					{
						anchorages.Add(anchorage);
					}
				}

				// The anchorage groups are shown only when at least one selected anchorage was
				// resolved; otherwise they stay hidden from the reset above.
				if( anchorages.Any() )
				{
					this.SetAnchorageTensionUtilization(anchorages, this.EyeshotViewModel.SelectedLoadCombination.Guid);
					this.SetAnchorageCompressionUtilization(anchorages, this.EyeshotViewModel.SelectedLoadCombination.Guid);

					anyItemSelected = true;

					// Show anchorage values.
					this.AnchorageTensionVisible = true;
					this.AnchorageCompressionVisible = true;
				}

				// False when the selection held neither walls or plates nor resolvable anchorages,
				// so the whole section is hidden.
				this.CalculationIsVisible = anyItemSelected;
			});
		}

		/// <summary>
		/// Target of the load-combination command: rebuilds the current selection from the element
		/// handler's Guids and reruns SelectionChanged with the newly selected combination.
		/// </summary>
		private void UpdateUtilizationValues()
		{
			List<Guid>                                   selectionGuids    = this.EyeshotViewModel.ElementHandler.GetSelection();
			// Keeps only element definitions whose element Guid appears in the handler's
			// selection; selected Guids without a definition are dropped.
			List<IElementDefinition<IElementMark>> selectedElements  = this.elementJoinedMarkService.GetAllElements().Where(elementDefinition => selectionGuids.Contains(elementDefinition.Element.Guid)).ToList();

			// The returned task is not awaited, so this method returns before the recalculation
			// has finished.
			this.SelectionChanged(selectedElements);
		}

		/// <summary>
		/// Fills the concrete compression group for the walls and plates in the selection; an empty
		/// input leaves all four compression properties unchanged.
		/// </summary>
		private void SetConcreteCompressionUtilization(IReadOnlyCollection<IElementDefinition<IElementMark>> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}

			List<IElementDefinition<IElementMark>> wallsAndFloorsInSelection = elements.Where(x => (x.Mark.Type == ElementType.Wall || x.Mark.Type == ElementType.Plate)).ToList();

			List<double> utilizations;

			// Empty Guid: each element contributes its maximum compression utilization over all
			// load combinations, and the tooltip names the combinations that govern.
			if( loadCombination == Guid.Empty )
			{
				// Ratios are scaled to percent and passed through Round(1) before Distinct, so
				// elements with equal rounded values count once; for example raw 0.5 and 0.5
				// become a single 50.
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilization(x.Element.Guid)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				// For each element the governing combination Guid is taken, empty Guids are
				// dropped, duplicates removed, and the combinations are loaded and ordered by
				// Number so the names read in combination order.
				List<string> loadCombinations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilizationLoadCombination(x.Element.Guid)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				// Names are joined with line breaks, one per line in the tooltip; when no element
				// has a governing combination the tooltip is cleared to null.
				this.ConcreteCompressionTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				// A specific combination shows no tooltip, because that combination is already the
				// one selected.
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilization(x.Element.Guid, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.ConcreteCompressionTooltip = null;
			}

			// Strictly greater than 100, so a value of exactly 100 % is not flagged.
			this.ConcreteCompressionExceedCapacity = utilizations.Any(x => x > 100);

			// Zero values leaves the old text in place; one value shows "50 %"; several show a
			// range, e.g. 40 and 120 become "40 - 120 %" with the exceed flag set.
			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.ConcreteCompressionUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.ConcreteCompressionUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}

		/// <summary>
		/// Same steps as the compression method, but reads the tension part of the edge connection
		/// capacity manager and writes the tension group.
		/// </summary>
		private void SetConcreteTensionUtilization(IReadOnlyCollection<IElementDefinition<IElementMark>> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}

			List<IElementDefinition<IElementMark>> wallsAndFloorsInSelection = elements.Where(x => (x.Mark.Type == ElementType.Wall || x.Mark.Type == ElementType.Plate)).ToList();

			List<double> utilizations;

			// Empty Guid selects the maximum over all load combinations and builds the tooltip;
			// any other Guid reads that combination only.
			if( loadCombination == Guid.Empty )
			{
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(x.Element.Guid)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				List<string> loadCombinations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilizationLoadCombination(x.Element.Guid)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				this.ConcreteTensionTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(x.Element.Guid, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.ConcreteTensionTooltip = null;
			}

			// Any single element above 100 % marks the whole group, even when the range starts
			// well below.
			this.ConcreteTensionExceedCapacity = utilizations.Any(x => x > 100);

			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.ConcreteTensionUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.ConcreteTensionUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}

		/// <summary>
		/// Concrete shear group: reads the shear manager's NoDetach variants, which keeps this
		/// group apart from the detach group that reads the same shear manager.
		/// </summary>
		private void SetConcreteShearUtilization(IReadOnlyCollection<IElementDefinition<IElementMark>> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}

			List<IElementDefinition<IElementMark>> wallsAndFloorsInSelection = elements.Where(x => (x.Mark.Type == ElementType.Wall || x.Mark.Type == ElementType.Plate)).ToList();

			List<double> utilizations;

			if( loadCombination == Guid.Empty )
			{
				// Both the utilization and its governing combination use the NoDetach methods, so
				// the tooltip names the combinations behind the shown shear values.
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationNoDetach(x.Element.Guid)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				List<string> loadCombinations   = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationLoadCombinationNoDetach(x.Element.Guid)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				this.ConcreteShearTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationNoDetach(x.Element.Guid, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.ConcreteShearTooltip = null;
			}

			// Set from the same rounded, distinct list that drives the text, so flag and displayed
			// range always agree.
			this.ConcreteShearExceedCapacity = utilizations.Any(x => x > 100);

			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.ConcreteShearUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.ConcreteShearUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}

		/// <summary>
		/// Detach group: uses the shear manager's Detach variants, the counterpart of the NoDetach
		/// values shown in the shear group.
		/// </summary>
		private void SetConcreteDetachUtilization(IReadOnlyCollection<IElementDefinition<IElementMark>> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}

			List<IElementDefinition<IElementMark>> wallsAndFloorsInSelection = elements.Where(x => (x.Mark.Type == ElementType.Wall || x.Mark.Type == ElementType.Plate)).ToList();
			
			List<double> utilizations;

			if( loadCombination == Guid.Empty )
			{
				// In all-combinations mode each wall or plate yields its maximum detach
				// utilization, and the tooltip is built from
				// GetMaximumDetachUtilizationLoadCombination.
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationDetach(x.Element.Guid)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				List<string> loadCombinations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumDetachUtilizationLoadCombination(x.Element.Guid)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				this.ConcreteDetachTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				utilizations = wallsAndFloorsInSelection.Select(x => this.EyeshotViewModel.DesignEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilizationDetach(x.Element.Guid, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.ConcreteDetachTooltip = null;
			}

			// As in the other groups, the exceed flag is recomputed on every call even when the
			// text is left unchanged by an empty list.
			this.ConcreteDetachExceedCapacity = utilizations.Any(x => x > 100);

			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.ConcreteDetachUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.ConcreteDetachUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}

		/// <summary>
		/// Fills the anchorage tension group from resolved anchorages; it uses the anchorage
		/// capacity manager instead of the edge connection manager, and takes no wall or plate
		/// filter because the caller passes anchorages only.
		/// </summary>
		private void SetAnchorageTensionUtilization(IReadOnlyCollection<IAnchorage> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}

			List<double> utilizations;

			if( loadCombination == Guid.Empty )
			{
				// All-combinations mode takes each anchorage's tension utilization across every
				// load combination; a specific combination uses Tension(x, loadCombination).
				utilizations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.TensionUtilizationAllLoadCombinations(x)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				// The tooltip lists the distinct combinations that give each anchorage its maximum
				// tension, ordered by their Number.
				List<string> loadCombinations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.GetMaximumTensionUtilizationLoadCombination(x)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				this.AnchorageTensionTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				utilizations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.Tension(x, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.AnchorageTensionTooltip = null;
			}

			// Scaled and rounded percentages above 100 mark the group as over capacity.
			this.AnchorageTensionExceedCapacity = utilizations.Any(x => x > 100);

			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.AnchorageTensionUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.AnchorageTensionUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}
		
		/// <summary>
		/// Compression counterpart of the anchorage tension method; SelectionChanged calls it after
		/// the tension method, and the two touch separate properties.
		/// </summary>
		private void SetAnchorageCompressionUtilization(IReadOnlyCollection<IAnchorage> elements, Guid loadCombination)
		{
			if( !elements.Any() )
			{
				return;
			}
			
			List<double> utilizations;

			if( loadCombination == Guid.Empty )
			{
				// In all-combinations mode each anchorage contributes
				// CompressionUtilizationAllLoadCombinations, scaled to percent, rounded and
				// deduplicated like every other group.
				utilizations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.CompressionUtilizationAllLoadCombinations(x)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				// Governing compression combinations per anchorage: empty Guids are dropped, each
				// combination is listed once, and the list is ordered by Number before the names
				// are joined.
				List<string> loadCombinations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.GetMaximumCompressionUtilizationLoadCombination(x)).Where(x => x != Guid.Empty).Distinct().Select(x => this.unitOfWork.LoadCombinationRepository.Get(x)).OrderBy(x => x.Number).Select(x => x.Name).ToList();
				this.AnchorageCompressionTooltip = loadCombinations.Any() ? loadCombinations.Aggregate((x, y) => x + "\n" + y) : null;
			}
			else
			{
				utilizations = elements.Select(x => this.EyeshotViewModel.AnchorageCapacityUtilizationManager.Compression(x, loadCombination)).Select(x => (x * 100).Round(1)).Distinct().ToList();

				this.AnchorageCompressionTooltip = null;
			}

			this.AnchorageCompressionExceedCapacity = utilizations.Any(x => x > 100);

			// Same display rule as every group: nothing for no values, one value as "x %",
			// otherwise minimum to maximum.
			switch( utilizations.Count )
			{
				case 0:
					break;
				case 1:
					this.AnchorageCompressionUtilization = $"{utilizations.First()} %";
					break;
				default:
					this.AnchorageCompressionUtilization = $"{utilizations.Min()} - {utilizations.Max()} %";
					break;
			}
		}
	}
}
