/*
 * Loads a structural project into a 3D viewport and a tree browser, colours and filters the
 * model's elements by design utilization, and runs selection and export commands on the current
 * selection. The constructor wires the services, builds the viewport and tree view models, binds
 * the commands and starts LoadProject. LoadProject builds the model in the viewport while the
 * project tree is built on a background task. The viewport's completion handler and the end of
 * LoadProject each check whether the other has finished, so the pending selection is applied by
 * whichever finishes last. Per-element utilization is computed into a locked cache, then colours
 * and visibility are applied to the viewport block references in one UI dispatch. Slider and
 * search edits are debounced by dispatcher timers before they refilter or select.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement.SupportedFile;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Services;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.ComboBox;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.Save;
using Common.ViewModels.Dialogs.VerifyBox;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.EyeshotPage;
using Domain.Language.Printing;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.Excel;
using Domain.Services.LoadCombinations;
using Domain.Services.Print.Shells;
using Domain.Services.Selector;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.UnitOfWork.Repository.Eyeshot;
using FluentPDF;
using JetBrains.Annotations;
using PribeDex.Eyeshot.Helpers;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.Selection;
using PribeDex.Eyeshot.TreeBrowserData;
using PribeDex.Eyeshot.ViewModels.Properties;
using PribeDex.Eyeshot.ViewModels.TreeBrowser;
using PribeDex.Eyeshot.ViewPort;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using CommandHandler = PribeDex.Eyeshot.Command.ProjectManagerCommandHandler;

namespace PribeDex.Eyeshot.ViewModels
{
	/// <summary>
	/// Acts as the page view model and as the IEyeshotViewModel handed to the model builder worker.
	/// The viewport view model, the tree browser view model and the command handler are created
	/// here and share one ElementHandler.
	/// </summary>
	public class EyeshotViewModel : BaseViewModel, IEyeshotViewModel
	{
		#region Injected objects
		/// <summary>
		/// Resolved from the container when the field initializer runs, before any constructor
		/// code. Used for the PDF shell reports and the plane printouts.
		/// </summary>
		private readonly IPrintShells printShells = IoC.Get<IPrintShells>();
		#endregion

		#region Private Fields
		/// <summary>
		/// Set after the maximum utilization over all elements has been computed while
		/// ShowUtilization is on. This keeps the ShowUtilization getter and setter from repeating
		/// that full scan.
		/// </summary>
		private bool maxValueSet;
		internal readonly IUnitOfWork UnitOfWork;
		private readonly IStruXMLExport struXMLExport;
		private readonly IFileLocations fileLocations;
		internal readonly IElementJoinedMarkService ElementJoinedMarkService;
		private readonly IBuildingSelector buildingSelector;
		private readonly IExcelBuilder excelBuilder;
		/// <summary>
		/// Localized titles and messages for the dialogs raised by the export commands.
		/// </summary>
		private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();
		/// <summary>
		/// Supplies the display name of the synthetic "all load combinations" entry in
		/// LoadCombinations.
		/// </summary>
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
		private readonly ModelBuilderLoadModel modelBuilderLoadModel;
		private readonly EyeshotProjectData eyeshotProjectData;
		internal readonly IDesignEdgeConnectionCapacityUtilizationManager DesignEdgeConnectionCapacityUtilizationManager;
		internal readonly IAnchorageCapacityUtilizationManager AnchorageCapacityUtilizationManager;
		/// <summary>
		/// Fetched once in the constructor and reused for every utilization lookup. Each anchorage
		/// is matched to an element through its truss element guid.
		/// </summary>
		private readonly IEnumerable<IAnchorage> anchorages;
		private readonly ILoadCombinationService loadCombinationService;
		private bool isLoadingData;
		private int transparency;
		private bool coverThicknessVisible;
		private bool showUtilization;
		private string searchElementByName;
		/*
		 * Only written when utilCacheLock is held. GetMaximumUtilizationCached reads
		 * this flag without the lock before looking up the cache.
		 */
		private bool showUtilizationCache;
		/// <summary>
		/// Maps every leading substring of each element name to the guids of the elements whose
		/// names start with it. Keys are compared with the current culture, ignoring case. It is
		/// null until BuildNamePrefixIndex runs, and again when there is no project root.
		/// </summary>
		private Dictionary<string, List<Guid>> namePrefixIndex;
		/// <summary>
		/// Guards the paired swap of utilizationCache and showUtilizationCache, so a reader never
		/// sees a new dictionary with an old flag.
		/// </summary>
		private readonly object utilCacheLock = new object();
		/// <summary>
		/// Utilization in percent per element guid, where 0.85 from a manager is stored as 85.
		/// Negative infinity marks an element with no slab and no anchorage. The dictionary is
		/// replaced as a whole and never edited in place.
		/// </summary>
		private Dictionary<Guid, double> utilizationCache = new Dictionary<Guid, double>();
		/// <summary>
		/// Coalesces slider drags on LowerValue and UpperValue into one visibility pass, run 300 ms
		/// after the last change.
		/// </summary>
		private readonly System.Windows.Threading.DispatcherTimer utilizationDebounceTimer = new System.Windows.Threading.DispatcherTimer
		{
			Interval = TimeSpan.FromMilliseconds(300)
		};
		/// <summary>
		/// Coalesces typing in the search box into one SelectByName call, run 200 ms after the last
		/// keystroke.
		/// </summary>
		private readonly System.Windows.Threading.DispatcherTimer searchDebounce = new System.Windows.Threading.DispatcherTimer
		{
			Interval = TimeSpan.FromMilliseconds(200)
		};

		/// <summary>
		/// Used to await a model-building work unit to complete.
		/// Set in WorkCompleted / WorkFailed events, read from awaiting code.
		/// </summary>
		private TaskCompletionSource<bool> workTcs;
		private bool fEMDesignCalculation;
		private PropertiesViewModel propertiesViewModel;
		/// <summary>
		/// The initial upper filter bound matches the default maximumUtilizationAllElements of 100,
		/// so every element starts inside the band.
		/// </summary>
		private int upperValue = 100;
		private int lowerValue;
		private ICommand loadCombinationSelectionChangedCommand;
		private ILoadCombination selectedLoadCombination;

		#endregion

		/// <summary>
		/// This one work unit is started on the viewport both for the initial model build and for
		/// SavePreviewPicture, which first switches it into save mode.
		/// </summary>
		internal ModelBuilderWorker ModelBuilderWorker { get; }

		public ImageBuilder.ImageSettings ImageSettings { get; } = new ImageBuilder.ImageSettings();

		/// <summary>
		/// The order matters. The viewport's WorkCompleted and WorkFailed handlers are attached
		/// before LoadProject starts the worker, and the commands are bound before the tree exists.
		/// LoadProject is async void, so the constructor returns while the tree is still being
		/// built.
		/// </summary>
		public EyeshotViewModel([NotNull] IUnitOfWork unitOfWork,
			IStruXMLExport struXMLExport,
			IFileLocations fileLocations,
			IElementJoinedMarkService elementJoinedMarkService,
			IBuildingSelector buildingSelector,
			IElementService elementService,
			IExcelBuilder excelBuilder,
			ModelBuilderLoadModel modelBuilderLoadModel,
			EyeshotProjectData eyeshotProjectData,
			IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager,
			IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager,
			ILoadCombinationService loadCombinationService)
		{
			UnitOfWork = unitOfWork;
			this.struXMLExport = struXMLExport;
			this.fileLocations = fileLocations;
			ElementJoinedMarkService = elementJoinedMarkService;
			// This view model keeps its own selector instance for SelectPlaneExecute.
			// ViewportViewModel below receives the injected selector parameter, not this copy.
			this.buildingSelector = buildingSelector.CreateNewInstance();
			this.excelBuilder = excelBuilder;
			this.modelBuilderLoadModel = modelBuilderLoadModel;
			this.eyeshotProjectData = eyeshotProjectData;
			DesignEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
			AnchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
			this.loadCombinationService = loadCombinationService;

			// True only when the project's calculation method is the FEM-Design based one.
			FEMDesignCalculation = unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == Domain.DataTransferObject.Enums.MethodEnum.BasedOnFEMDesign;
			// The anchorages are read here once and are not refreshed when LoadProject runs again.
			anchorages = ElementJoinedMarkService.GetRebarTrussElements();

			IoC.Logger.Info("Set storey for elements with none");
			//Because the building manager will remove all elements with no storey assigned
			//we have to set it to specific storey, or the model will not render.
			elementService.SetStoreyForElementsWithNone();

			// The model builder worker is given the temp directory as its working path.
			ApplicationDataPath = fileLocations.TempDirectory;
			ModelBuilderWorker = new ModelBuilderWorker(ApplicationDataPath, modelBuilderLoadModel, this, false, null);

			IoC.Logger.Info("Setting the handlers");
			ElementHandler = new ElementHandler();
			CommandHandler = new CommandHandler();

			IoC.Logger.Info("Set the view models");
			// The viewport view model must exist before ElementHandler can point at it and before
			// the tree browser is created with the same handler.
			ViewportViewModel = new ViewportViewModel(CommandHandler, ElementHandler, unitOfWork, buildingSelector, modelBuilderLoadModel);
			// Both events complete workTcs and clear IsLoadingModel, so they must be attached
			// before any StartWork call.
			ViewportViewModel.PrefabViewport.WorkCompleted += PrefabViewportOnWorkCompleted;
			ViewportViewModel.PrefabViewport.WorkFailed += PrefabViewportOnWorkFailed;
			ElementHandler.ViewportViewModel = ViewportViewModel;
			TreeBrowserViewModel = new TreeBrowserViewModel(ElementHandler, unitOfWork, CommandHandler);

			IoC.Logger.Info("Set the commands");
			// Each command pairs a can-execute predicate with an action. Every action re-checks
			// its predicate before doing any work.
			CommandHandler.ExportResultsToExcel = new RelayCommandCanExecute(ExportToExcelCanExecute, ExportResultsToExcel);
			CommandHandler.ExportGeometryToExcel = new RelayCommandCanExecute(ExportToExcelCanExecute, ExportGeometryToExcel);
			CommandHandler.ExportShellLineEdges = new RelayCommandCanExecute(SelectedShellElementCommandCanExecute, ExportShellLineEdges);
			CommandHandler.ExportDispersedElementsToStruXML = new RelayCommandCanExecute(StruXMLCommandCanExecute, ExportDispersedElementsToStruXML);
			CommandHandler.ExportPlaneToStruXML = new RelayCommandCanExecute(StruXMLCommandCanExecute, ExportPlaneToStruXML);
			CommandHandler.ExportCustomSelectionToStruXML = new RelayCommandCanExecute(StruXMLCommandCanExecute, ExportCustomSelectionToStruXML);
			CommandHandler.PrintShellDesignReport = new RelayCommandCanExecute(SelectedElementCanPrintCommandCanExecute, ExportElementDesignReport);
			CommandHandler.SelectPlane = new RelayCommandCanExecute(SelectPlaneCanExecute, SelectPlaneExecute);
			CommandHandler.PrintPlaneSelection = new RelayCommandCanExecute(SelectPlaneCanExecute, PrintPlaneSelectionExecute);

			// The timer is stopped inside Tick so it fires once per burst of slider changes. The
			// filter then runs on the thread pool and sends its writes back through RunOnUI.
			utilizationDebounceTimer.Tick += (s, e) =>
				{
					utilizationDebounceTimer.Stop();
					Task.Run(() => ShowHideElementsBasedOnUtilizationSafe());
				};

			// The tick runs on the dispatcher that owns the timer, so SelectByName runs there and
			// not on a pool thread.
			searchDebounce.Tick += (s, e) =>
				{
					searchDebounce.Stop();
					SelectByName();
				};

			IoC.Logger.Info("Loading the project");

			LoadProject();

			// Points the additional filters panel at the same viewport view model.
			AdditionalFiltersControl = ViewportViewModel;
		}

		public bool FEMDesignCalculation
		{
			get { return fEMDesignCalculation; }
			set
			{
				if (fEMDesignCalculation == value)
				{
					return;
				}
				fEMDesignCalculation = value;
				OnPropertyChanged(nameof(FEMDesignCalculation));
			}
		}

		public PropertiesViewModel PropertiesViewModel
		{
			get { return propertiesViewModel; }
			set
			{
				if (Equals(propertiesViewModel, value))
				{
					return;
				}
				propertiesViewModel = value;
				OnPropertyChanged(nameof(PropertiesViewModel));
			}
		}

		private ViewportViewModel additionalFiltersControl;

		public ViewportViewModel AdditionalFiltersControl
		{
			get { return additionalFiltersControl; }
			set
			{
				if (Equals(additionalFiltersControl, value))
				{
					return;
				}
				additionalFiltersControl = value;
				OnPropertyChanged(nameof(AdditionalFiltersControl));
			}
		}

		/// <summary>
		/// Every real change restarts the debounce timer. Only the last value typed within 200 ms
		/// reaches SelectByName.
		/// </summary>
		public string SearchElementByName
		{
			get { return searchElementByName; }
			set
			{
				if (string.Equals(searchElementByName, value, StringComparison.Ordinal))
				{
					return;
				}
				searchElementByName = value;
				OnPropertyChanged(nameof(SearchElementByName));
				// Debounce: clicks and text edits both refresh the search box, and SelectByName
				// may sweep the whole tree. Coalesce bursts to a single call.
				searchDebounce.Stop();
				searchDebounce.Start();
			}
		}

		public IProjectManagerCommandHandler CommandHandler { get; }

		public ElementHandler ElementHandler { get; }

		/// <summary>
		/// The loading flag is mirrored to the tree browser so both views show the same state.
		/// WorkCompleted reads it to decide whether the tree is still pending.
		/// </summary>
		public bool IsLoadingData
		{
			get { return isLoadingData; }
			private set
			{
				if (isLoadingData == value)
				{
					return;
				}
				if (value.Equals(isLoadingData)) return;
				isLoadingData = value;
				OnPropertyChanged(nameof(IsLoadingData));
				TreeBrowserViewModel.IsLoadingData = value;
			}
		}

		private bool isLoadingModel;

		/// <summary>
		/// Read at the end of LoadProject, and by OnColorChanged, to tell whether the viewport
		/// build is still running.
		/// </summary>
		public bool IsLoadingModel
		{
			get { return isLoadingModel; }
			set
			{
				if (isLoadingModel == value)
				{
					return;
				}
				isLoadingModel = value;
				OnPropertyChanged(nameof(IsLoadingModel));
			}
		}

		public PrefabViewport PrefabViewport { get { return ViewportViewModel.PrefabViewport; } }

		private ProjectRootViewModel projectRoot;

		/// <summary>
		/// Set only through InitializeProjectRoot. Every command's can-execute check and the
		/// colouring pass require it and its ElementDictionary to be non-null.
		/// </summary>
		public ProjectRootViewModel ProjectRoot
		{
			get { return projectRoot; }
			private set
			{
				if (Equals(projectRoot, value))
				{
					return;
				}
				projectRoot = value;
				OnPropertyChanged(nameof(ProjectRoot));
			}
		}

		private List<Guid> selectedElementIds;

		/// <summary>
		/// Holds the selection to restore after a load. It is applied by the later of WorkCompleted
		/// and the end of LoadProject, then cleared.
		/// </summary>
		public List<Guid> SelectedElementIds
		{
			get { return selectedElementIds; }
			set
			{
				if (Equals(selectedElementIds, value))
				{
					return;
				}
				selectedElementIds = value;
				OnPropertyChanged(nameof(SelectedElementIds));
			}
		}

		private string applicationDataPath;

		public string ApplicationDataPath
		{
			get { return applicationDataPath; }
			set
			{
				if (string.Equals(applicationDataPath, value, StringComparison.Ordinal))
				{
					return;
				}

				applicationDataPath = value;
				OnPropertyChanged(nameof(ApplicationDataPath));
			}
		}

		/// <summary>
		/// The raw value goes to both settings repositories. The field and the viewport use it
		/// after clamping it to 0–100.
		/// </summary>
		public int Transparency
		{
			get { return transparency; }
			set
			{
				if (transparency == value)
				{
					return;
				}
				UnitOfWork.EyeshotSettingsRepository.SetOpacity(value);
				UnitOfWork.PrefabSettingsRepository.PrintSettings.SetOpacity(value);
				if (value < 0)
				{
					value = 0;
				}
				else if (value > 100)
				{
					value = 100;
				}
				transparency = value;
				OnPropertyChanged(nameof(Transparency));
				// Transparency in percent becomes an inverted 0–255 alpha. For example, 40 gives
				// round(102) = 102, so the alpha is 255 − 102 = 153; 0 gives 255 (opaque) and 100
				// gives 0.
				ViewportViewModel.OpacityValue = 255 - (int)Math.Round(value * 2.55);
				// The new alpha is pushed to every block reference in the viewport on the UI
				// thread, followed by one redraw.
				RunOnUI(() =>
				{
					foreach (PrefabBlockReference blockReference in ViewportViewModel.PrefabViewport.AllEntities)
					{
						blockReference.SetOpacity(ViewportViewModel.OpacityValue);
					}
					PrefabViewport.Invalidate();
				});
			}
		}

		/// <summary>
		/// The setting is persisted for both the view and printing. Covers and walls are refreshed
		/// only once the model builder has a result, and the recolouring runs on the thread pool.
		/// </summary>
		public bool CoverThicknessVisible
		{
			get { return coverThicknessVisible; }
			set
			{
				if (coverThicknessVisible == value)
				{
					return;
				}
				coverThicknessVisible = value;
				OnPropertyChanged(nameof(CoverThicknessVisible));
				UnitOfWork.EyeshotSettingsRepository.SetShowCoverThickness(value);
				UnitOfWork.PrefabSettingsRepository.PrintSettings.SetShowCoverThickness(value);
				if (modelBuilderLoadModel.Result != null)
				{
					ViewportViewModel.RefreshCoversAndWalls(ElementJoinedMarkService.GetCoverElements().Select(x => x.Element.Guid));
				}
				// Because this runs off the UI thread, ApplyUtilizationColorsAndVisibility
				// collects its changes and dispatches them in one batch.
				_ = Task.Run(() => ApplyUtilizationColorsAndVisibility());
			}
		}

		/// <summary>
		/// The first read while utilization is shown computes the ceiling of the largest element
		/// utilization. For example, a top value of 87.3 gives 88, and the upper slider bound is
		/// set to it so every element starts visible.
		/// </summary>
		public bool ShowUtilization
		{
			get
			{
				if (!maxValueSet && showUtilization)
				{
					if (UnitOfWork.ElementRepository.GetAll().Any())
					{
						MaximumUtilizationAllElements = (int)Math.Ceiling(UnitOfWork.ElementRepository.GetAllGuids().Max(GetMaximumUtilization));
						upperValue = MaximumUtilizationAllElements;
					}
					maxValueSet = true;
				}

				return showUtilization;
			}
			set
			{
				if (showUtilization == value)
				{
					return;
				}

				// This check uses the value from before the assignment below, so the maximum is
				// computed here only when utilization was already on.
				if (!maxValueSet && showUtilization)
				{
					if (UnitOfWork.ElementRepository.GetAll().Any())
					{
						MaximumUtilizationAllElements = (int)Math.Ceiling(UnitOfWork.ElementRepository.GetAllGuids().Max(GetMaximumUtilization));
						upperValue = MaximumUtilizationAllElements;
					}

					maxValueSet = true;
				}


				showUtilization = value;
				OnPropertyChanged(nameof(ShowUtilization));
				UnitOfWork.EyeshotSettingsRepository.SetShowElementUtilization(value);
				UnitOfWork.PrefabSettingsRepository.PrintSettings.SetShowElementUtilization(value);
				// The cache is rebuilt before colours are applied, because
				// GetMaximumUtilizationCached returns negative infinity while the cache flag is
				// off.
				RebuildUtilizationCache();
				ApplyUtilizationColorsAndVisibility();

				// Turning utilization off undoes any filtering by making every block reference
				// visible again.
				if (!showUtilization)
				{
					RunOnUI(() =>
					{
						foreach (PrefabBlockReference blockReference in PrefabViewport.AllEntities)
						{
							blockReference.Visible = true;
						}
						PrefabViewport.Invalidate();
					});
				}
			}
		}

		public ICommand LoadCombinationSelectionChangedCommand
		{
			get { return loadCombinationSelectionChangedCommand; }
			set
			{
				if (Equals(loadCombinationSelectionChangedCommand, value))
				{
					return;
				}
				loadCombinationSelectionChangedCommand = value;
				OnPropertyChanged(nameof(LoadCombinationSelectionChangedCommand));
			}
		}

		/// <summary>
		/// Changing the combination recomputes every cached utilization and recolours the model. It
		/// also re-raises ShowUtilization so bindings read it again.
		/// </summary>
		public ILoadCombination SelectedLoadCombination
		{
			get { return selectedLoadCombination; }
			set
			{
				if (Equals(selectedLoadCombination, value))
				{
					return;
				}
				selectedLoadCombination = value;
				OnPropertyChanged(nameof(ShowUtilization));
				OnPropertyChanged(nameof(SelectedLoadCombination));
				RebuildUtilizationCache();
				ApplyUtilizationColorsAndVisibility();
			}
		}

		/// <summary>
		/// Each read builds a new collection with a synthetic first entry whose Guid is Guid.Empty,
		/// followed by every calculated combination. The read also sets SelectedLoadCombination to
		/// that first entry.
		/// </summary>
		public ObservableCollection<ILoadCombination> LoadCombinations
		{
			get
			{
				var items = new ObservableCollection<ILoadCombination>
				{
					new LoadCombination()
					{
						Guid = Guid.Empty,
						Name = printingLanguage.AllLoadCombinations
					}
				};
				foreach (var loadCombination in loadCombinationService.GetAllCalculated())
				{
					items.Add(loadCombination);
				}

				SelectedLoadCombination = items.FirstOrDefault();

				return items;
			}
		}

		public Func<double, double> ToolTipValueAction => ToolTipValueActionX;

		/// <summary>
		/// Maps a slider position to the utilization shown in its tooltip. Below a maximum of 250
		/// the mapping is the identity. Otherwise the lower half of the slider runs linearly from 0
		/// to 125 and the upper half follows a power curve from 125 to the maximum. For example,
		/// with a maximum of 1000: 400 is 40 %, giving 100; 750 is 75 %, giving 125 + 875 × 0.5^1.5
		/// ≈ 434; and 1000 gives 1000.
		/// </summary>
		private double ToolTipValueActionX(double arg)
		{
			const double threshold = 250;
			if (MaximumUtilizationAllElements < threshold)
			{
				return arg;
			}
			var precentage = (arg / MaximumUtilizationAllElements) * 100;
			const int breakPoint = 50;
			// Maxima above 1000 use exponent 5 instead of 1.5, which packs more of the upper half
			// of the slider near 125.
			var exp = MaximumUtilizationAllElements <= 1000 ? 1.5 : 5;
			if (precentage <= breakPoint)
			{
				return (threshold * Math.Pow(precentage / 100, 1)).Round(0);
			}
			return (threshold * breakPoint / 100 + (MaximumUtilizationAllElements - (threshold * breakPoint / 100)) * Math.Pow((precentage - breakPoint) / (100 - breakPoint), exp)).Round(0);
		}

		/// <summary>
		/// The lower inclusive bound of the utilization band, in percent.
		/// </summary>
		public int LowerValue
		{
			get { return lowerValue; }
			set
			{
				if (lowerValue == value)
				{
					return;
				}
				lowerValue = value;
				OnPropertyChanged(nameof(LowerValue));
				// Debounce: dragging the filter slider fires PropertyChanged on every pixel.
				utilizationDebounceTimer.Stop();
				utilizationDebounceTimer.Start();
			}
		}

		/// <summary>
		/// The upper inclusive bound of the utilization band, in percent.
		/// </summary>
		public int UpperValue
		{
			get { return upperValue; }
			set
			{
				if (upperValue == value)
				{
					return;
				}
				upperValue = value;
				OnPropertyChanged(nameof(UpperValue));
				// Debounce: dragging the filter slider fires PropertyChanged on every pixel.
				utilizationDebounceTimer.Stop();
				utilizationDebounceTimer.Start();
			}
		}

		private int maximumUtilizationAllElements = 100;

		/// <summary>
		/// Raises ToolTipValueAction as well, so the slider tooltip picks up a mapping scaled to
		/// the new maximum.
		/// </summary>
		public int MaximumUtilizationAllElements
		{
			get { return maximumUtilizationAllElements; }
			set
			{
				if (maximumUtilizationAllElements == value)
				{
					return;
				}
				maximumUtilizationAllElements = value;
				OnPropertyChanged(nameof(ShowUtilization));
				OnPropertyChanged(nameof(ToolTipValueAction));
				OnPropertyChanged(nameof(MaximumUtilizationAllElements));
			}
		}

		public ViewportViewModel ViewportViewModel { get; }

		public TreeBrowserViewModel TreeBrowserViewModel { get; }

		/// <summary>
		/// The rendering settings are applied first. The persisted toggles are then assigned
		/// through their property setters so their side effects run. Finally the upper bound is
		/// reset through the field, which raises no change notification.
		/// </summary>
		public void Initialize()
		{
			PrefabViewport.Invalidate();
			PrefabViewport.Camera.ProjectionMode = projectionType.Orthographic;
			PrefabViewport.Rendered.ShadowMode = shadowType.Realistic;
			PrefabViewport.Shaded.ShadowMode = shadowType.Realistic;
			PrefabViewport.AntiAliasing = UnitOfWork.EyeshotSettingsRepository.GetAntiAliasing();
			ViewportViewModel.Initialize();
			Transparency = UnitOfWork.EyeshotSettingsRepository.GetOpacity();
			CoverThicknessVisible = UnitOfWork.EyeshotSettingsRepository.GetShowCoverThickness();
			ShowUtilization = UnitOfWork.EyeshotSettingsRepository.GetShowElementUtilization();
			if (UnitOfWork.ElementRepository.GetAllGuids().ToList().Any())
			{
				upperValue = MaximumUtilizationAllElements;
				RebuildUtilizationCache();
			}
		}

		/// <summary>
		/// Every command predicate starts with this check, so nothing is enabled until the project
		/// tree has been applied.
		/// </summary>
		private bool GeneralCanExecute()
		{
			return ProjectRoot != null && ProjectRoot.ElementDictionary != null;
		}

		/// <summary>
		/// IsLoadingModel is cleared before OnColorChanged runs, because that method returns early
		/// while the model is still loading.
		/// </summary>
		private void PrefabViewportOnWorkCompleted(object sender, WorkCompletedEventArgs workCompletedEventArgs)
		{
			IsLoadingModel = false;
			OnColorChanged();
			UpdateViewportOptions();
			// If the tree is already loaded, this handler finishes last and applies the pending
			// selection.
			if (!isLoadingData && SelectedElementIds != null && SelectedElementIds.Any())
			{
				ElementHandler.Select(SelectedElementIds);
				SelectedElementIds.Clear();
			}

			// Release any awaiter of the current work unit.
			if (workTcs != null)
			{
				// TrySetResult lets a later completion pass without throwing if the source was
				// already completed.
				workTcs.TrySetResult(true);
			}

			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Still releases SavePreviewPicture by completing its task with false.
		/// </summary>
		private void PrefabViewportOnWorkFailed(object sender, WorkFailedEventArgs workFailedEventArgs)
		{
			IsLoadingModel = false;
			if (workTcs != null)
			{
				workTcs.TrySetResult(false);
			}
		}

		/// <summary>
		/// Applies a freshly built project root to the tree browser, the element handler
		/// and the name search index.
		/// </summary>
		private void InitializeProjectRoot(ProjectRootViewModel root)
		{
			ProjectRoot = root;
			if (ProjectRoot == null)
			{
				return;
			}
			TreeBrowserViewModel.Root = ProjectRoot;
			ElementHandler.SetElementDictionary(ProjectRoot);
			BuildNamePrefixIndex();
			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Loads the project. The project tree is built on a background thread while
		/// the model is being built in the viewport.
		/// </summary>
		internal async void LoadProject()
		{
			IsLoadingData = true;
			IsLoadingModel = true;

			RunOnUI(() => {
				TreeBrowserViewModel.Root = null;
				ViewportViewModel.PrefabViewport.Clear();
			});
			SelectedElementIds = new List<Guid>();
			ElementHandler.DeselectAll();

			// The tree task starts before StartWork, so tree generation overlaps with the model
			// render.
			var projectRootTask = CreateAndStartProjectRootTask(null);

			IoC.Logger.Info("Starting model builder worker");
			PropertiesViewModel = new PropertiesViewModel(ElementHandler, UnitOfWork, ElementJoinedMarkService, this);

			IoC.Logger.Info("Starting loading the model");
			RunOnUI(() => ViewportViewModel.PrefabViewport.StartWork(ModelBuilderWorker));

			// Build the tree (runs on background thread) — overlaps with model render.
			var loadedRoot = await projectRootTask.ConfigureAwait(false);
			// When there is no root data, the tree stays empty and only the data-loading flag is
			// cleared.
			if (loadedRoot == null)
			{
				IsLoadingData = false;
				return;
			}

			IoC.Logger.Info("Initialize the project root");
			RunOnUI(() => {
				InitializeProjectRoot(loadedRoot);
				ViewportViewModel.ProjectRoot = loadedRoot;
			});

			IoC.Logger.Info("Refreshing");
			// If the viewport already finished, this block finishes last and applies the pending
			// selection.
			RunOnUI(() => {
				OnColorChanged();
				IsLoadingData = false;
				if (!IsLoadingModel && SelectedElementIds != null && SelectedElementIds.Any())
				{
					ElementHandler.Select(SelectedElementIds);
					SelectedElementIds.Clear();
				}
			});
		}

		/// <summary>
		/// Blocks the caller until the viewport raises WorkCompleted or WorkFailed for the save
		/// run.
		/// </summary>
		public void SavePreviewPicture()
		{
			IoC.Logger.Info("Image being created");
			ModelBuilderWorker.SetSave();
			// A fresh source is created per run. RunContinuationsAsynchronously keeps
			// continuations from running inline inside the viewport's event handler.
			workTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			RunOnUI(() => ViewportViewModel.PrefabViewport.StartWork(ModelBuilderWorker));
			workTcs.Task.GetAwaiter().GetResult();
			IoC.Logger.Info("Image created");
		}

		/// <summary>
		/// Creates and starts the <see cref="ProjectRootViewModel"/> task on a background
		/// thread. Returns null when there is no project root data.
		/// The optional <paramref name="expandedTreeItems"/> list is passed to the tree generation.
		/// </summary>
		private Task<ProjectRootViewModel> CreateAndStartProjectRootTask(List<Tuple<string, string>> expandedTreeItems)
		{
			return Task.Run(() => {
				var rootData = eyeshotProjectData.GetProjectRootData();
				if (rootData == null)
				{
					return null;
				}
				var vm = new ProjectRootViewModel(rootData);
				vm.GenerateProjectTree(expandedTreeItems);
				return vm;
			});
		}

		/// <summary>
		/// Skipped while the model is loading. WorkCompleted clears the flag and calls this again.
		/// </summary>
		private void OnColorChanged()
		{
			if (isLoadingModel)
			{
				return;
			}
			RebuildUtilizationCache();
			ApplyUtilizationColorsAndVisibility();
		}

		internal void RestoreElementColors()
		{
			ApplyUtilizationColorsAndVisibility();
		}

		/// <summary>
		/// Returns utilization in percent. When an element has both a slab mark and an anchorage,
		/// the slab wins. A null combination or one with Number 0 means the maximum over all
		/// combinations. Negative infinity means there is no value.
		/// </summary>
		private double GetMaximumUtilization(Guid elementGuid)
		{
			var element = UnitOfWork.ElementRepository.Get(elementGuid);
			if (element == null)
			{
				return Double.NegativeInfinity;
			}
			var capacityFromSlab = Double.NegativeInfinity;
			var markSlab = UnitOfWork.SlabRepository.Get(element.MarkGuid);
			// Searches the anchorage list linearly on each call. When ShowUtilization computes the
			// maximum, this runs once per element.
			var anchorage = anchorages.FirstOrDefault(x => x.Truss.Element.Guid.Equals(element.Guid));

			if (markSlab == null && anchorage == null)
			{
				return capacityFromSlab;
			}

			if (SelectedLoadCombination == null || SelectedLoadCombination.Number == 0)
			{
				if (markSlab != null)
				{
					return DesignEdgeConnectionCapacityUtilizationManager.GetMaximumElementUtilization(element.Guid) * 100;
				}

				return AnchorageCapacityUtilizationManager.MaximumUtilizationAllLoadCombinations(anchorage) * 100;
			}

			if (markSlab != null)
			{
				return DesignEdgeConnectionCapacityUtilizationManager.GetMaximumElementUtilization(element.Guid, SelectedLoadCombination.Guid) * 100;
			}

			return AnchorageCapacityUtilizationManager.MaximumUtilizationInLoadCombination(new List<IAnchorage>(){anchorage}, SelectedLoadCombination.Guid) * 100;
		}

		/// <summary>
		/// Snapshot all per-element utilization off the DB so callers
		/// (visibility filter + color update) read from memory. Walks every element
		/// and its slab/anchorage once.
		/// </summary>
		private void RebuildUtilizationCache()
		{
			// When utilization is off, an empty cache and a false flag make every cached lookup
			// return negative infinity.
			if (!ShowUtilization)
			{
				lock (utilCacheLock)
				{
					utilizationCache = new Dictionary<Guid, double>(0);
					showUtilizationCache = false;
				}
				return;
			}

			var loadCombinationGuid = SelectedLoadCombination?.Guid;
			var allGuids = UnitOfWork.ElementRepository.GetAllGuids().ToList();
			var slabRepo = UnitOfWork.SlabRepository;

			// Keep the first anchorage found for each element.
			var anchorageByElement = new Dictionary<Guid, IAnchorage>();
			foreach (var a in anchorages)
			{
				if (!anchorageByElement.ContainsKey(a.Truss.Element.Guid))
				{
					anchorageByElement[a.Truss.Element.Guid] = a;
				}
			}

			// Every element guid gets an entry, so a missing key only happens for guids that are
			// not in the repository.
			var newCache = new Dictionary<Guid, double>(allGuids.Count);
			foreach (var guid in allGuids)
			{
				var element = UnitOfWork.ElementRepository.Get(guid);
				if (element == null)
				{
					newCache[guid] = Double.NegativeInfinity;
					continue;
				}

				var slab = slabRepo.Get(element.MarkGuid);
				anchorageByElement.TryGetValue(guid, out var anchorage);
				if (slab == null && anchorage == null)
				{
					newCache[guid] = Double.NegativeInfinity;
					continue;
				}

				double value;
				// The same combination rule as GetMaximumUtilization: no selected combination, or
				// one numbered 0, means the maximum over all combinations.
				if (!loadCombinationGuid.HasValue || (SelectedLoadCombination != null && SelectedLoadCombination.Number == 0))
				{
					value = slab != null
						? DesignEdgeConnectionCapacityUtilizationManager.GetMaximumElementUtilization(guid) * 100
						: AnchorageCapacityUtilizationManager.MaximumUtilizationAllLoadCombinations(anchorage) * 100;
				}
				else
				{
					// anchorage variant expects a list even for a single anchorage.
					value = slab != null
						? DesignEdgeConnectionCapacityUtilizationManager.GetMaximumElementUtilization(guid, loadCombinationGuid.Value) * 100
						: AnchorageCapacityUtilizationManager.MaximumUtilizationInLoadCombination(new List<IAnchorage>{anchorage}, loadCombinationGuid.Value) * 100;
				}
				newCache[guid] = value;
			}

			// The flag is re-read from ShowUtilization here, so a toggle made during the rebuild
			// is respected.
			lock (utilCacheLock)
			{
				utilizationCache = newCache;
				showUtilizationCache = ShowUtilization;
			}
		}

		/// <summary>
		/// Reads the per-element utilization from the cache built by
		/// <see cref="RebuildUtilizationCache"/>.
		/// </summary>
		private double GetMaximumUtilizationCached(Guid elementGuid)
		{
			// Cache is only valid while ShowUtilization is on. Returning negative infinity
			// marks the element as having no utilization value.
			if (!showUtilizationCache)
			{
				return Double.NegativeInfinity;
			}
			lock (utilCacheLock)
			{
				return utilizationCache.TryGetValue(elementGuid, out var value) ? value : Double.NegativeInfinity;
			}
		}

		/// <summary>
		/// Shows or hides elements by the utilization filter band. Safe to call from the
		/// <see cref="utilizationDebounceTimer"/> <c>Task.Run</c> worker thread; all writes
		/// go through <see cref="RunOnUI"/>.
		/// </summary>
		private void ShowHideElementsBasedOnUtilizationSafe()
		{
			if (!showUtilization || (LowerValue <= 0 && !(UpperValue < MaximumUtilizationAllElements + Math.Pow(10, -6))))
			{
				return;
			}
			// Reads the block references off the UI thread, then collects one closure per element
			// for a single UI dispatch.
			var dict = PrefabViewport.GetIdDictionaryBlockReferences();
			var updates = new List<Action>(dict.Count);
			foreach (var kvp in dict)
			{
				// The value is rounded by RoundToDecisive(3) before being compared with the band.
				var maxUtilization = GetMaximumUtilizationCached(kvp.Key).RoundToDecisive(3);
				// Negative infinity fails the "< 0" test, so elements with no value keep their
				// current visibility.
				if (double.IsNaN(maxUtilization) || maxUtilization < 0)
				{
					// No utilization value for this element — leave its visibility as it is.
					continue;
				}
				// Both bounds are inclusive. For example, with a band of 50–100, an element at 100
				// stays visible and one at 100.2 is hidden.
				var vis = LowerValue <= maxUtilization && UpperValue >= maxUtilization;
				var entities = kvp.Value;
				// vis and entities are declared inside the loop, so each closure captures its own
				// element's values.
				updates.Add(() => {
					foreach (var blockReference in entities)
					{
						blockReference.Visible = vis;
					}
				});
			}
			// Batch all writes into a single on-UI dispatch.
			RunOnUI(() => {
				foreach (var action in updates)
				{
					action();
				}
				PrefabViewport.Invalidate();
			});
		}

		/// <summary>
		/// Gives the tree item the block's current RGB with an alpha of OpacityValue ×
		/// OriginalColor.A / 255, using integer division. For example, 153 × 128 / 255 = 76. The
		/// item's resulting status colour is then written back to the block.
		/// </summary>
		private void SetElementColor(ElementDataViewModel elementData, PrefabBlockReference viewportElem)
		{
			elementData.SetColorAndDescription(Color.FromArgb((byte)(this.ViewportViewModel.OpacityValue * viewportElem.OriginalColor.A / 255), viewportElem.Color.R, viewportElem.Color.G, viewportElem.Color.B));
			viewportElem.Color = System.Drawing.Color.FromArgb(elementData.StatusColor.Color.A, elementData.StatusColor.Color.R, elementData.StatusColor.Color.G, elementData.StatusColor.Color.B);
			viewportElem.ColorMethod = colorMethodType.byEntity;
		}

		/// <summary>
		/// Only turns the layers on. A layer whose setting is off is left in whatever state it
		/// already has.
		/// </summary>
		private void UpdateViewportOptions()
		{
			if (modelBuilderLoadModel.UnitOfWork.EyeshotSettingsRepository.GetShowTags())
				PrefabViewport.Layers.TurnOn("Text");

			if (modelBuilderLoadModel.UnitOfWork.EyeshotSettingsRepository.GetShowFloors())
				PrefabViewport.Layers.TurnOn("Floors");

			if (modelBuilderLoadModel.UnitOfWork.EyeshotSettingsRepository.GetShowGridLines())
				PrefabViewport.Layers.TurnOn("GridLines");
		}

		/// <summary>
		/// Walks the tree's elements and, for each one with block references in the viewport,
		/// decides its colour and visibility off the UI thread. All writes are queued and applied
		/// in one dispatch followed by one redraw.
		/// </summary>
		private void ApplyUtilizationColorsAndVisibility()
		{
			// Tree may not be initialized yet — skip, BlockReferences already carry default colours from build.
			if (ProjectRoot == null || ProjectRoot.ElementDictionary == null)
			{
				RunOnUI(() => PrefabViewport.Invalidate());
				return;
			}

			// Refreshes the cache so callers that reach this method directly see current values.
			if (ShowUtilization)
			{
				RebuildUtilizationCache();
			}

			// Off-thread mutation; collect closures and apply on UI in one dispatch.
			var dict = PrefabViewport.GetIdDictionaryBlockReferences();
			var updates = new List<Action>();
			foreach (var kvp in ProjectRoot.ElementDictionary)
			{
				var id = kvp.Key;
				var elementData = kvp.Value;
				if (elementData == null || !dict.TryGetValue(id, out var ents))
				{
					continue;
				}
				// With utilization off, every block gets its normal material, colour and
				// visibility back.
				if (!ShowUtilization)
				{
					// Lambda captures ents (list ref) — delegate runs on UI thread.
					updates.Add(() => {
						foreach (var o in ents)
						{
							o.ResetMaterial();
							SetElementColor(elementData, o);
							o.Visible = true;
						}
					});
					continue;
				}
				var maxUtilization = GetMaximumUtilizationCached(id).RoundToDecisive(3);

				if (maxUtilization < 0)
				{
					// No utilization value for this element — show it with its normal colour.
					updates.Add(() => {
						foreach (var o in ents)
						{
							o.ResetMaterial();
							SetElementColor(elementData, o);
							o.Visible = true;
						}
					});
					continue;
				}
				var visible = LowerValue <= maxUtilization && UpperValue >= maxUtilization;
				// Anything above 100 % is dark red. For example, 100.0 is green and 100.001 is
				// dark red.
				var color = maxUtilization > 100 ? System.Drawing.Color.DarkRed : System.Drawing.Color.Green;
				// The red or green colour is set before SetElementColor, which reads the block's
				// RGB to build the tree item's colour.
				updates.Add(() => {
					foreach (var o in ents)
					{
						o.Color = color;
						o.ColorMethod = colorMethodType.byEntity;
						SetElementColor(elementData, o);
						o.Visible = visible;
					}
				});
			}
			RunOnUI(() => {
				foreach (var action in updates)
				{
					action();
				}
				PrefabViewport.Invalidate();
			});
		}

		/// <summary>
		/// Indexes every leading substring of each name. For example, "B12" adds keys "B", "B1" and
		/// "B12", each holding that element's guid. The index therefore grows with the total length
		/// of all names.
		/// </summary>
		private void BuildNamePrefixIndex()
		{
			if (ProjectRoot == null || ProjectRoot.ElementDictionary == null)
			{
				namePrefixIndex = null;
				return;
			}
			var index = new Dictionary<string, List<Guid>>(StringComparer.CurrentCultureIgnoreCase);
			foreach (var elementData in ProjectRoot.ElementDictionary.Values)
			{
				// A null item or a null name becomes an empty string, so the loop below runs zero
				// times and never dereferences the null item.
				var name = elementData != null && elementData.Name != null ? elementData.Name : string.Empty;
				for (var i = 1; i <= name.Length; i++)
				{
					var key = name.Substring(0, i);
					if (!index.TryGetValue(key, out var list))
					{
						list = new List<Guid>(1);
						index[key] = list;
					}
					list.Add(elementData.ElementGuid);
				}
			}
			namePrefixIndex = index;
		}

		/// <summary>
		/// Enabled when any selected element is a plate, fictitious shell, profiled plate, beam,
		/// column or truss. Unknown, cover and wall elements are passed over, and any other enum
		/// value throws.
		/// </summary>
		private bool SelectPlaneCanExecute(object parameter)
		{
			if (!GeneralCanExecute())
			{
				return false;
			}

			// The null-conditional leaves selection null only when ElementHandler is null.
			var selection = ElementHandler?.GetSelectionData().Select(vm => vm.ElementType).Distinct().ToList();
			if (selection == null)
			{
				return false;
			}

			foreach (var elementTypeEnum in selection)
			{
				switch (elementTypeEnum)
				{
					case ElementType.Plate:
					case ElementType.FictitiousShell:
					case ElementType.ProfiledPlate:
					case ElementType.Beam: case ElementType.Column: case ElementType.Truss:
						return true;
					case ElementType.Unknown:
					case ElementType.Cover:
					case ElementType.Wall:
						// This break leaves only the switch, so the loop moves on to the next
						// type, the same as continue in the predicates below.
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same type rule as SelectPlaneCanExecute.
		/// </summary>
		private bool ExportToExcelCanExecute(object parameter)
		{
			if (!GeneralCanExecute())
			{
				return false;
			}

			var selection = ElementHandler?.GetSelectionData().Select(vm => vm.ElementType).Distinct().ToList();
			if (selection == null)
			{
				return false;
			}

			foreach (var elementTypeEnum in selection)
			{
				switch (elementTypeEnum)
				{
					case ElementType.Plate:
					case ElementType.FictitiousShell:
					case ElementType.ProfiledPlate:
					case ElementType.Beam: case ElementType.Column: case ElementType.Truss:
						return true;
					case ElementType.Unknown:
					case ElementType.Cover:
					case ElementType.Wall:
						continue;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same type rule as SelectPlaneCanExecute.
		/// </summary>
		private bool SelectedElementCanPrintCommandCanExecute(object parameter)
		{
			if (!GeneralCanExecute())
			{
				return false;
			}

			var selection = ElementHandler?.GetSelectionData().Select(vm => vm.ElementType).Distinct().ToList();
			if (selection == null)
			{
				return false;
			}

			foreach (var elementTypeEnum in selection)
			{
				switch (elementTypeEnum)
				{
					case ElementType.Plate:
					case ElementType.FictitiousShell:
					case ElementType.ProfiledPlate:
					case ElementType.Beam: case ElementType.Column: case ElementType.Truss:
						return true;
					case ElementType.Unknown:
					case ElementType.Cover:
					case ElementType.Wall:
						continue;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same type rule as SelectPlaneCanExecute.
		/// </summary>
		private bool SelectedShellElementCommandCanExecute(object parameter)
		{
			if (!GeneralCanExecute())
			{
				return false;
			}

			var selection = ElementHandler?.GetSelectionData().Select(vm => vm.ElementType).Distinct().ToList();
			if (selection == null)
			{
				return false;
			}

			foreach (var elementTypeEnum in selection)
			{
				switch (elementTypeEnum)
				{
					case Domain.DataTransferObject.Enums.ElementType.Plate:
					case Domain.DataTransferObject.Enums.ElementType.FictitiousShell:
					case Domain.DataTransferObject.Enums.ElementType.ProfiledPlate:
					case Domain.DataTransferObject.Enums.ElementType.Beam: case Domain.DataTransferObject.Enums.ElementType.Column: case Domain.DataTransferObject.Enums.ElementType.Truss:
						return true;
					case ElementType.Unknown:
					case ElementType.Cover:
					case ElementType.Wall:
						continue;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same type rule as SelectPlaneCanExecute; the plate cases are listed apart but
		/// also return true.
		/// </summary>
		private bool StruXMLCommandCanExecute(object parameter)
		{

			if (!GeneralCanExecute())
			{
				return false;
			}

			var selection = ElementHandler?.GetSelectionData().Select(vm => vm.ElementType).Distinct().ToList();
			if (selection == null)
			{
				return false;
			}

			// Any shell (plate), profiled plate or bar in the selection enables the StruXML exports.
			foreach (var elementTypeEnum in selection)
			{
				switch (elementTypeEnum)
				{
					case ElementType.Plate:
					case ElementType.FictitiousShell:
						return true;
					case ElementType.ProfiledPlate:
					case ElementType.Beam: case ElementType.Column: case ElementType.Truss:
						return true;
					case Domain.DataTransferObject.Enums.ElementType.Unknown:
					case Domain.DataTransferObject.Enums.ElementType.Cover:
					case Domain.DataTransferObject.Enums.ElementType.Wall:
						continue;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}

		/// <summary>
		/// Re-checks the predicate, since the method can be reached without the command binding.
		/// The selection is captured before the save dialog opens.
		/// </summary>
		private void ExportResultsToExcel(object parameter)
		{
			if (!ExportToExcelCanExecute(parameter))
			{
				return;
			}
			var selection = ElementHandler.GetSelection();
			if (!ElementHandler.GetSelection().Any())
			{
				return;
			}

			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportExcel,
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "Excel",
						Extensions = new List<string>()
						{
							"xlsx"
						}
					}
				}
			});
			// An empty or cancelled path returns inside the try, so the finally block still resets
			// the cursor.
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}
				// The wait cursor is set through Windows Forms Cursor.Current on the UI thread and
				// reset in the finally block.
				RunOnUI(SetWaitCursor);
				excelBuilder.SetFilePath(path);
				excelBuilder.BuildExcelResults(selection);
			}
			catch (Exception exception)
			{
				// Shows the exception's own message, under a localized title.
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(exception.Message);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Follows the same flow as ExportResultsToExcel but builds the geometry workbook. On
		/// failure it shows a fixed localized message instead of the exception text.
		/// </summary>
		private void ExportGeometryToExcel(object parameter)
		{
			if (!ExportToExcelCanExecute(parameter))
			{
				return;
			}
			var selection = ElementHandler.GetSelection();
			if (!ElementHandler.GetSelection().Any())
			{
				return;
			}

			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportExcel,
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "Excel",
						Extensions = new List<string>()
						{
							"xlsx"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}
				RunOnUI(SetWaitCursor);
				excelBuilder.SetFilePath(path);
				excelBuilder.BuildExcelGeometry(selection);
			}
			catch (Exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(eyeshotPageLanguage.ErrorCreatingFile);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Builds the edge-connection PDF for the selected elements that are FEM shell elements. A
		/// missing license is reported with its own message; any other failure gets the generic
		/// one.
		/// </summary>
		private void ExportShellLineEdges(object parameter)
		{
			if (!SelectedShellElementCommandCanExecute(parameter))
			{
				return;
			}

			var elementGuidSelection = ElementHandler.GetSelection();

			// Keeps only the FEM shell definitions whose element is in the selection. Selected
			// bars drop out here.
			var coverElements = ElementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => elementGuidSelection.Contains(elementDefinition.Element.Guid)).ToList();

			if (!ElementHandler.GetSelection().Any())
			{
				return;
			}
			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportShellEdgeConnection,
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "Pdf",
						Extensions = new List<string>()
						{
							"pdf"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}

				RunOnUI(SetWaitCursor);
				printShells
					.SetPath(path)
					.PrintShellsEdgeConnections(coverElements.Select(x => x.Element.Guid));
			}
			catch (LicenseNotFoundException exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel();
				messageBoxDialog.MessageStringBuilder.Append(exception.Message);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			catch (Exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(eyeshotPageLanguage.ErrorCreatingFile);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Exports only plates and fictitious shells. Their definitions are gathered from the slab,
		/// fictitious shell and panel lists. When the selection mixes vertical and non-vertical
		/// planes, the user picks one group to export.
		/// </summary>
		private void ExportDispersedElementsToStruXML(object parameter)
		{
			if (!StruXMLCommandCanExecute(parameter))
			{
				return;
			}
			var slabGuids = ElementHandler.GetSelectionData().Where(x => x.ElementType == ElementType.Plate || x.ElementType == ElementType.FictitiousShell)
				.Select(x => x.ElementGuid).ToList();

			if (!slabGuids.Any())
			{
				return;
			}

			var coverElements = new List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>();

			coverElements.AddRange(ElementJoinedMarkService.GetSlabElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetFictitiousShellElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetPanelElements().Where(x => slabGuids.Contains(x.Element.Guid)));

			// Definitions are split by whether the element's plane is vertical, so walls and floor
			// plates can be told apart.
			var wallCoverElements = coverElements.Where(x => x.Element.GetPlane().IsVerticalPlane()).ToList();
			var planedCoverElements = coverElements.Where(x => !x.Element.GetPlane().IsVerticalPlane()).ToList();

			List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> selectedCoverElements;
			if (wallCoverElements.Any() && planedCoverElements.Any())
			{
				var groupItems = new List<ComboBoxViewModel>()
				{
					new ComboBoxViewModel(Guid.NewGuid(), "wall"),
					new ComboBoxViewModel(Guid.NewGuid(), "plate")
				};

				var selected = IoC.UI.ShowComboBoxMessage(new ComboBoxDialogViewModel()
				{
					Title = eyeshotPageLanguage.ExportStruXML,
					SelectedValue = groupItems.First().Guid,
					Items = groupItems
				});

				if (!selected.Verified)
				{
					return;
				}

				// The choice is resolved by the item's text: "plate" exports the non-vertical
				// group, and any other choice exports the walls.
				selectedCoverElements = groupItems.First(x => x.Guid == selected.SelectedValue).Text == "plate" ? planedCoverElements : wallCoverElements;
			}
			else
			{
				selectedCoverElements = coverElements;
			}

			// Puts the shared export into dispersed mode before the path dialog, so the mode is
			// set even if the dialog is cancelled.
			struXMLExport.DispersedShellElement();
			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportStruXML,
				InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "StruXML",
						Extensions = new List<string>()
						{
							"struxml"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}
				RunOnUI(SetWaitCursor);
				// A converter is resolved per export, then given the path and the selected element
				// guids.
				IoC.Get<IStruXMLConverter>().SetPath(path).ShellsEdgeConnectionsResult().ElementGuidSelection(selectedCoverElements.Select(x => x.Element.Guid));
			}
			catch (Exception exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				// Shows the full exception text, including the stack trace.
				messageBoxDialog.MessageStringBuilder.Append(exception.ToString());
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Exports the same slab, fictitious shell and panel definitions as the dispersed export,
		/// with no wall/plate split, after putting the export into plane mode.
		/// </summary>
		private void ExportPlaneToStruXML(object parameter)
		{
			if (!StruXMLCommandCanExecute(parameter))
			{
				return;
			}
			var slabGuids = ElementHandler.GetSelectionData().Where(x => x.ElementType == ElementType.Plate || x.ElementType == ElementType.FictitiousShell)
				.Select(x => x.ElementGuid).ToList();
			if (!slabGuids.Any())
			{
				return;
			}

			var coverElements = new List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>();
			coverElements.AddRange(ElementJoinedMarkService.GetSlabElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetFictitiousShellElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetPanelElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			struXMLExport.Plane();
			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportStruXML,
				InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "StruXML",
						Extensions = new List<string>()
						{
							"struxml"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}
				RunOnUI(SetWaitCursor);
				IoC.Get<IStruXMLConverter>().SetPath(path).ShellsEdgeConnectionsResult().ElementGuidSelection(coverElements.Select(x => x.Element.Guid));
			}
			catch (Exception exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(exception.ToString());
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Follows the same flow as ExportPlaneToStruXML, with the export set to custom-selection
		/// mode.
		/// </summary>
		private void ExportCustomSelectionToStruXML(object parameter)
		{
			if (!StruXMLCommandCanExecute(parameter))
			{
				return;
			}
			var slabGuids = ElementHandler.GetSelectionData().Where(x => x.ElementType == ElementType.Plate || x.ElementType == ElementType.FictitiousShell)
				.Select(x => x.ElementGuid).ToList();
			if (!slabGuids.Any())
			{
				return;
			}

			var coverElements = new List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>();
			coverElements.AddRange(ElementJoinedMarkService.GetSlabElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetFictitiousShellElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			coverElements.AddRange(ElementJoinedMarkService.GetPanelElements().Where(x => slabGuids.Contains(x.Element.Guid)));
			struXMLExport.CustomSelection();
			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.ExportStruXML,
				InitialDirectory = Path.GetDirectoryName(fileLocations.LastFilePath),
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "StruXML",
						Extensions = new List<string>()
						{
							"struxml"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}
				RunOnUI(SetWaitCursor);
				IoC.Get<IStruXMLConverter>().SetPath(path).ShellsEdgeConnectionsResult().ElementGuidSelection(coverElements.Select(x => x.Element.Guid));
			}
			catch (Exception exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(exception.ToString());
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// Builds the design report PDF for the selected elements that are FEM shell elements,
		/// reporting license failures separately.
		/// </summary>
		private void ExportElementDesignReport(object parameter)
		{
			if (!SelectedElementCanPrintCommandCanExecute(parameter))
			{
				return;
			}
			var elementGuidSelection = ElementHandler.GetSelectionData().Select(x => x.ElementGuid).ToList();

			if (!elementGuidSelection.Any())
			{
				return;
			}

			var coverElements = ElementJoinedMarkService.GetFEMShellElements().Where(elementDefinition => elementGuidSelection.Contains(elementDefinition.Element.Guid)).ToList();
			var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel()
			{
				Title = eyeshotPageLanguage.PrintShellDesignReport,
				Filters = new List<SupportedFile>()
				{
					new SupportedFile()
					{
						Name = "Pdf",
						Extensions = new List<string>()
						{
							"pdf"
						}
					}
				}
			});
			try
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return;
				}

				RunOnUI(SetWaitCursor);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				printShells
					.SetPath(path)
					.PrintShellDesignReport(coverElements.Select(x => x.Element.Guid));
			}
			catch (LicenseNotFoundException exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel();
				messageBoxDialog.MessageStringBuilder.Append(exception.Message);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			catch (Exception)
			{
				var messageBoxDialog = new MessageBoxDialogViewModel
				{
					Title = eyeshotPageLanguage.ErrorCreatingFileTitle
				};
				messageBoxDialog.MessageStringBuilder.Append(eyeshotPageLanguage.ErrorCreatingFile);
				IoC.UI.ShowMessage(messageBoxDialog);
			}
			finally
			{
				RunOnUI(ResetWaitCursor);
			}
		}

		/// <summary>
		/// A hit in the prefix index already holds every element whose name starts with the text.
		/// Otherwise the names are scanned with the same case-insensitive prefix test, and an empty
		/// list is passed when nothing matches.
		/// </summary>
		private void SelectByName()
		{
			if (string.IsNullOrEmpty(SearchElementByName) || ProjectRoot == null || ProjectRoot.ElementDictionary == null)
			{
				return;
			}
			// Builds the index on demand if a search arrives before InitializeProjectRoot has
			// built it.
			if (namePrefixIndex == null)
			{
				BuildNamePrefixIndex();
			}
			if (namePrefixIndex != null && namePrefixIndex.TryGetValue(SearchElementByName, out var exactIds) && exactIds != null && exactIds.Count > 0)
			{
				ElementHandler.Select(exactIds);
				return;
			}
			var searchLength = SearchElementByName.Length;
			var matchedIds = ProjectRoot.ElementDictionary
				.Values
				.Where(vm => vm != null && searchLength <= (vm.Name?.Length ?? 0) && string.Equals(vm.Name.Substring(0, searchLength), SearchElementByName, StringComparison.CurrentCultureIgnoreCase))
				.Select(vm => vm.ElementGuid)
				.ToList();
			ElementHandler.Select(matchedIds);
		}

		/// <summary>
		/// For each plane, the selector is moved to that plane and every shell and bar on it is
		/// collected. A guid is added again for each plane it lies on.
		/// </summary>
		private void SelectPlaneExecute(object parameter)
		{
			var selectedElementIds = ElementHandler.GetSelection();
			var planes = GetPLanes(selectedElementIds);

			if (!planes.Any())
			{
				return;
			}
			var selectedGuids = new List<Guid>();
			foreach (var plane in planes)
			{
				buildingSelector
					.Location
					.Set
					.Plane(plane)
					.SetLocation(true);

				selectedGuids.AddRange(buildingSelector
					.Shells()
					.SelectAll()
					.Select(x => x.Element.Guid));

				selectedGuids.AddRange(buildingSelector
					.Bars()
					.SelectAll()
					.Select(x => x.Element.Guid));
			}

			ElementHandler.Select(selectedGuids);
		}

		/// <summary>
		/// Prints each plane found for the current selection as a separate printout.
		/// </summary>
		private void PrintPlaneSelectionExecute(object parameter)
		{
			if (!SelectPlaneCanExecute(parameter))
			{
				return;
			}
			var selectedElementIds = ElementHandler.GetSelection();

			var planes = GetPLanes(selectedElementIds);

			if (!planes.Any())
			{
				return;
			}

			printShells.PrintPlanesOneByOne(planes);
		}

		/// <summary>
		/// Combines the unique planes of the selected shells with every grid-line plane that any
		/// selected bar lies on. The grid-line planes are appended without checking them against
		/// the shell planes.
		/// </summary>
		private List<Plane> GetPLanes(List<Guid> elementGuids)
		{
			var planes = ElementJoinedMarkService.GetShellElements()
				.Where(x => elementGuids.Contains(x.Element.Guid))
				.GetUniquePlanes()
				.ToList();

			var barElements = ElementJoinedMarkService.GetAllBarElements()
				.Where(x => elementGuids.Contains(x.Element.Guid))
				.ToList();

			var onBarPlanes = UnitOfWork.GridLineRepository.GetAll()
				.Select(x => x.GetPlane())
				.Where(x => barElements.Any(b => b.IsOnPlane(x)));

			planes.AddRange(onBarPlanes);

			return planes;
		}

		private static void SetWaitCursor()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		}

		private static void ResetWaitCursor()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Runs the action at once when there is no application dispatcher or the caller is already
		/// on the UI thread. Otherwise it uses a synchronous Invoke, so callers such as LoadProject
		/// continue only after the UI work is done.
		/// </summary>
		private static void RunOnUI(Action action)
		{
			var application = Application.Current;
			if (application == null || application.Dispatcher == null)
			{
				action();
				return;
			}
			if (application.Dispatcher.CheckAccess())
			{
				action();
				return;
			}
			application.Dispatcher.Invoke(action);
		}
	}
}
