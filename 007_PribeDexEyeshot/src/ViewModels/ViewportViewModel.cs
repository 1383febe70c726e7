/*
 * Drives the 3D viewport and wires the project manager's hide, isolate and select commands to it.
 * The constructor creates the viewport wrapper, connects the element handler and reads the grid
 * lines for the axis list. Display toggles for floors, tags, grid lines and anti-aliasing write
 * each change to the Eyeshot settings and the print settings, switch the matching viewport layer,
 * and redraw. Initialize must run after construction to load the stored toggles. The
 * axis-isolation and select-by-type commands read ProjectRoot.ElementDictionary, so ProjectRoot
 * must be assigned before they run. RefreshCoversAndWalls adds slabs that intersect the given
 * covers to the highlight list before refreshing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Common;
using Common.ViewModels.Base;
using JetBrains.Annotations;
using devDept.Eyeshot;
using Domain.DataTransferObject.Enums;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.Selection;
using PribeDex.Eyeshot.ViewModels.TreeBrowser;

namespace PribeDex.Eyeshot.ViewModels
{
    public class ViewportViewModel : BaseViewModel
    {
        private readonly ElementHandler _elementHandler;
        private readonly IBuildingSelector _buildingSelector;
        private readonly PrefabViewportControlWrapper _viewportWrapper;
        private readonly IUnitOfWork _unitOfWork;

        internal readonly Helpers.ModelBuilderLoadModel ModelBuilderLoadModel;

        /// <summary>
        /// Reads WPF keyboard state at the moment of the call; either Ctrl key counts.
        /// </summary>
        private static bool IsCtrlPressed =>
            System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl);

        private bool _inToggleView;
        private bool _showFloors;
        private bool _showTags;
        private bool _showGridLines;
        private bool _antiAliasing;
        private bool _fEMDesignCalculation;
        private bool _isContextMenuOpen;

        public ViewportViewModel(
            [NotNull] IProjectManagerCommandHandler commandHandler,
            [NotNull] ElementHandler elementHandler,
            [NotNull] IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector, 
            Helpers.ModelBuilderLoadModel modelBuilderLoadModel)
        {
            // Set from the stored calculation method, before any other field is assigned.
            FEMDesignCalculation = unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == MethodEnum.BasedOnFEMDesign;
            _viewportWrapper = new();
            CommandHandler = commandHandler ?? throw new ArgumentNullException(nameof(commandHandler));
            _elementHandler = elementHandler ?? throw new ArgumentNullException(nameof(elementHandler));
            _unitOfWork = unitOfWork;
            _buildingSelector = buildingSelector;
            ModelBuilderLoadModel = modelBuilderLoadModel;
            // MouseUp is subscribed before Initialize is called on the viewport, so the
            // context-menu flag follows every mouse release from the start.
            PrefabViewport.MouseUp += ContextMenuHack;
            PrefabViewport.Initialize();
            PrefabViewport.SetElementHandler(elementHandler);
            
            // Commands are assigned onto the shared handler object, so whatever binds to it
            // invokes this viewport. Unhide reads the current selection each time it runs, not at
            // construction.
            CommandHandler.Hide = new RelayCommand(() => PrefabViewport.HideSelection(true));
            CommandHandler.UnHide = new RelayCommand(() => PrefabViewport.UnHideEntities(elementHandler.GetSelection()));
            CommandHandler.UnHideAll = new RelayCommand(UnHideAllExecute);
            CommandHandler.SelectByElementType = new RelayCommand(SelectByTypeExecute);
            PrefabViewport.IsolateSelection();
            CommandHandler.Isolate = new RelayCommand(() => PrefabViewport.IsolateSelection());
            CommandHandler.SelectStabilizingElements = new RelayCommand(SelectStabilizingElements);
            CommandHandler.IsolateAxis = new RelayParameterizedCommand(IsolateAxisExecute);
            CommandHandler.ToggleHidden = new RelayCommand(Toggle);
            // Both values are computed once here, so grid lines added later do not show up in the
            // axis list.
            AnyAxis = _unitOfWork.GridLineRepository.GetAll().Any();
            Axis = _unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName().Select(x => new AxisViewModel { Guid = x.Guid, Name = x.GetGridLineName() } );
        }

        public bool FEMDesignCalculation
        {
            get => _fEMDesignCalculation;
            set
            {
                if (_fEMDesignCalculation == value)
                {
                    return;
                }

                _fEMDesignCalculation = value;
                OnPropertyChanged();
            }
        }

        public bool AnyAxis { get; }

        public IEnumerable<AxisViewModel> Axis { get; }

        public bool IsContextMenuOpen { get => _isContextMenuOpen;
            set
            {
                if (_isContextMenuOpen==value)
                {
                    return;
                }

                _isContextMenuOpen = value;
                OnPropertyChanged();
            }
        }

        private ProjectRootViewModel _projectRoot;
        
        public ProjectRootViewModel ProjectRoot
        {
            get => _projectRoot;
            set
            {
                if (Equals(_projectRoot, value))
                {
                    return;
                }

                _projectRoot = value;
                OnPropertyChanged();
            }
        }

        public IProjectManagerCommandHandler CommandHandler { get; }
        
        /// <summary>
        /// There is no backing field; the viewport itself holds the value, and the setter compares
        /// against its current mode.
        /// </summary>
        public displayType DisplayMode
        {
            get => PrefabViewport.DisplayMode;
            set
            {
                if (DisplayMode == value)
                {
                    return;
                }
                PrefabViewport.DisplayMode = value;
                OnPropertyChanged();
            }
        }

        public PrefabViewport PrefabViewport => _viewportWrapper.PrefabViewport;

        /// <summary>
        /// Each read builds a new WindowsFormsHost around the same wrapper control.
        /// </summary>
        public WindowsFormsHost ViewportHost => new() { Child = _viewportWrapper };

        private int _opacityValue = 255;

        public int OpacityValue
        {
            get => _opacityValue;
            set
            {
                if (_opacityValue == value)
                {
                    return;
                }

                _opacityValue = value;
                OnPropertyChanged();
            }
        }
        
        public bool ShowFloors
        {
            get => _showFloors;
            set
            {
                if (_showFloors == value)
                {
                    return;
                }

                _showFloors = value;
                OnPropertyChanged();
                // Each change is written to both the Eyeshot settings and the print settings, so
                // the two stay in step.
                _unitOfWork.EyeshotSettingsRepository.SetShowFloors(value);
                _unitOfWork.PrefabSettingsRepository.PrintSettings.SetShowFloors(value);

                // The layer name must match the viewport's floor layer. Invalidate then forces a
                // redraw so the change shows at once.
                if (value)
                {
                    PrefabViewport.Layers.TurnOn("Floors");
                }
                else
                {
                    PrefabViewport.Layers.TurnOff("Floors");
                }

                PrefabViewport.Invalidate();
            }
        }
        
        public bool ShowTags
        {
            get => _showTags;
            set
            {
                if (_showTags == value)
                {
                    return;
                }

                _showTags = value;
                OnPropertyChanged();
                _unitOfWork.EyeshotSettingsRepository.SetShowTags(value);
                _unitOfWork.PrefabSettingsRepository.PrintSettings.SetShowTags(value);

                if (value)
                {
                    PrefabViewport.Layers.TurnOn("Text");
                }
                else
                {
                    PrefabViewport.Layers.TurnOff("Text");
                }

                PrefabViewport.Invalidate();
            }
        }

        public bool ShowGridLines
        {
            get => _showGridLines;
            set
            {
                if (_showGridLines == value)
                {
                    return;
                }

                _showGridLines = value;
                OnPropertyChanged();
                _unitOfWork.EyeshotSettingsRepository.SetShowGridLines(value);
                _unitOfWork.PrefabSettingsRepository.PrintSettings.SetShowGridLines(value);

                if (value)
                {
                    PrefabViewport.Layers.TurnOn("GridLines");
                }
                else
                {
                    PrefabViewport.Layers.TurnOff("GridLines");
                }

                PrefabViewport.Invalidate();
            }
        }

        private bool _gradient = true;

        public bool Gradient
        {
            get => _gradient;
            set
            {
                if (_gradient == value)
                {
                    return;
                }

                // The background is swapped before the field changes; true restores the original
                // background and false applies the all-white one. This setting is not persisted.
                if (value)
                {
                    PrefabViewport.SwapBackgroundSettings(PrefabViewport.OriginalBackgroundSettings);
                }
                else
                {
                    PrefabViewport.SwapBackgroundSettings(PrefabViewport.AllWhiteBackgroundSettings);
                }

                _gradient = value;
                OnPropertyChanged();
                PrefabViewport.Invalidate();
            }
        }
        
        public bool AntiAliasing
        {
            get => _antiAliasing;
            set
            {
                if (_antiAliasing == value)
                {
                    return;
                }

                _antiAliasing = value;
                OnPropertyChanged();
                _unitOfWork.EyeshotSettingsRepository.SetAntiAliasing(value);
                _unitOfWork.PrefabSettingsRepository.PrintSettings.SetAntiAliasing(value);
                PrefabViewport.AntiAliasing = _antiAliasing;
                PrefabViewport.Invalidate();
            }
        }

        private void ContextMenuHack(object? sender, MouseEventArgs e)
        {
            // Any release other than the right button resets the flag to false.
            IsContextMenuOpen = e.Button == MouseButtons.Right;
        }

        private void IsolateAxisExecute(object? param)
        {
            // A null parameter or an empty Guid does nothing. A non-null parameter must be a boxed
            // Guid, otherwise the unboxing cast throws.
            if (param is null)
            {
                return;
            }

            var axisGuid = (Guid)param;
            if (axisGuid == Guid.Empty)
            {
                return;
            }

            var axis = _unitOfWork.GridLineRepository.Get(axisGuid);
            if (axis is null)
            {
                return;
            }

            // The grid line becomes the selector's location filter. The shell and bar queries
            // after it return only elements matched by that location.
            _buildingSelector.Location.Set.GridLine(axisGuid).SetLocation(true);

            var elementGuidsToSelect = new List<Guid>();
            elementGuidsToSelect.AddRange(_buildingSelector.Shells().SelectAll()
               .Select(x => x.Element.Guid));
            elementGuidsToSelect.AddRange(_buildingSelector.Bars().SelectAll()
               .Select(x => x.Element.Guid));

            // Only Guids that also exist in the tree's element dictionary are isolated, so
            // elements with no tree node are dropped.
            var guids = ProjectRoot.ElementDictionary.Values
               .Select(x => x.ElementGuid)
               .Where(vm => elementGuidsToSelect.Contains(vm))
               .ToList();

            PrefabViewport.IsolateById(guids);
        }

        private void SelectStabilizingElements()
        {
            // Each visible entity is looked up in the repository one by one to test the
            // stabilizing flag.
            var entityIds = PrefabViewport.GetAllVisibleEntities()
                .Where(elementGuid=>_unitOfWork.ElementRepository.Get(elementGuid).IsStabilizingElement)
                .ToList();

            // With Ctrl held, the matches extend the current selection and the method returns
            // before the explicit redraw.
            if (IsCtrlPressed)
            {
                _elementHandler.AddToSelection(entityIds);
                return;
            }

            // Without Ctrl, the current selection is replaced by the stabilizing elements.
            _elementHandler.DeselectAll();
            _elementHandler.Select(entityIds);

            PrefabViewport.Invalidate();
        }

        private void SelectByTypeExecute()
        {
            List<ElementType> distinctTypes;
            // An empty selection does nothing.
            if (!_elementHandler.GetSelection().Any())
            {
                return;
            }
            
            var ids = _elementHandler.GetSelection();
            if (ids is not null)
            {
                // Collects the distinct element types of the selected dictionary entries; selected
                // Guids with no dictionary entry add no type.
                distinctTypes
                    = ProjectRoot.ElementDictionary
                                .Where(pair => ids.Contains(pair.Key))
                                .Select(pair => pair.Value.ElementType)
                                .Distinct()
                                .ToList();
            } else
            {
                distinctTypes
                    = ProjectRoot.GetSelectedElements()
                                .Select(vm => vm.ElementType)
                                .Distinct()
                                .ToList();
            }

            // Every element of a collected type is chosen, not just visible ones. For example,
            // selecting one wall and one beam selects every wall and every beam in the dictionary.
            var idsOfTypes
                    = ProjectRoot.ElementDictionary
                                .Values
                                .Where(vm => distinctTypes.Contains(vm.ElementType))
                                .Select(vm => vm.ElementGuid)
                                .ToList();
            
            _elementHandler.Select(idsOfTypes);
        }

        internal void RefreshCoversAndWalls(IEnumerable<Guid> covers)
        {
            // Materialized once, so the caller's sequence is enumerated once even though it is
            // read again in every loop pass.
            covers = covers.ToList();
            var fEMShellElements = ModelBuilderLoadModel.ElementJoinedMarkService.GetFEMShellElements().ToList();
            // Keeps FEM shells whose forward vector has an absolute Z of at most 1e-6, meaning it
            // lies in the XY plane within that tolerance. A Z of 0.0000005 passes, while 0.001
            // fails.
            var horizontalShells = fEMShellElements.Where(x => Math.Abs(x.Element.Quaternion.GetForwardVector().Z) <= Math.Pow(10,-6)).ToList();
            var slabsWithIntersections = new List<Guid>();
            foreach (var shell in horizontalShells)
            {
                var intersectingCovers = ModelBuilderLoadModel.SlabGeometryConverterService.GetIntersectingCovers(shell.Element.Guid).ToList();
                // A shell qualifies when any cover intersecting it has a mark Guid in the given
                // cover list.
                if (intersectingCovers.Select(x=>x.Mark.Guid).Intersect(covers).Any())
                {
                    slabsWithIntersections.Add(shell.Element.Guid);
                }
            }
            
            // The highlight list holds the given covers followed by the qualifying shells; a Guid
            // present in both lists appears twice.
            var coversToHighlight = covers.ToList();
            coversToHighlight.AddRange(slabsWithIntersections);

            ModelBuilderLoadModel.RefreshElements(PrefabViewport, coversToHighlight);
        }

        private void UnHideAllExecute()
        {
            PrefabViewport.UnHideAllEntities();
            PrefabViewport.Invalidate();
        }

        private void Toggle()
        {
            // The flag starts false, so the first call passes true and the next one passes false.
            _inToggleView = !_inToggleView;
            PrefabViewport.ToggleHiddenEntities(_inToggleView);
        }

        /// <summary>
        /// The toggle fields start false, so a stored true runs the setter, which saves the value
        /// and turns the layer on. A stored false returns early and leaves the layer as it was.
        /// Gradient is not restored here.
        /// </summary>
        public void Initialize()
        {
            DisplayMode = displayType.Shaded;
            OpacityValue = 255;
            ShowFloors = _unitOfWork.EyeshotSettingsRepository.GetShowFloors();
            ShowTags = _unitOfWork.EyeshotSettingsRepository.GetShowTags();
            ShowGridLines = _unitOfWork.EyeshotSettingsRepository.GetShowGridLines();
            AntiAliasing = _unitOfWork.EyeshotSettingsRepository.GetAntiAliasing();
        }
    }
}
