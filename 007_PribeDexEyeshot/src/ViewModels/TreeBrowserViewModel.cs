/*
 * Keeps a WPF project tree and the element selection held by an ElementHandler in step, in both
 * directions, and loads the grid-line axes shown next to the tree. The constructor subscribes to
 * the handler's selection event, so selections made elsewhere are copied onto the tree items,
 * while a flag stops the tree's own selection command from sending those changes back. Tree
 * selections and double-clicks send GUIDs to the handler, adding to the selection when Ctrl is
 * held and replacing it otherwise. Double-click and isolate then pass GUIDs to the command
 * handler's Isolate command, so the selection must be set before that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.Selection;
using PribeDex.Eyeshot.ViewModels.TreeBrowser;

namespace PribeDex.Eyeshot.ViewModels
{
    public class TreeBrowserViewModel : BaseViewModel
    {
        private readonly ElementHandler elementHandler;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// True only while handler-driven changes are being copied onto tree items; both selection
        /// paths check it so the IsSelected changes made there are not sent back to the handler as
        /// new selections.
        /// </summary>
        private bool blockElementHandler;

        /// <summary>
        /// Reads the live keyboard state each time, so Ctrl is judged when a command runs, not when
        /// it was bound.
        /// </summary>
        private static bool IsCtrlPressed
            => Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

        private bool fEMDesignCalculation;
        private bool anyAxis;
        private IEnumerable<AxisViewModel> axis;
        private ProjectRootViewModel root;
        private bool isLoadingData;
        private IProjectManagerCommandHandler commandHandler;

        public TreeBrowserViewModel(ElementHandler elementHandler,
            IUnitOfWork unitOfWork,
            IProjectManagerCommandHandler commandHandler)
        {
            IsLoadingData = false;
            if (elementHandler == null)
                throw new ArgumentNullException(nameof(elementHandler));
            if (commandHandler == null)
                throw new ArgumentNullException(nameof(commandHandler));
            this.elementHandler = elementHandler;
            this.unitOfWork = unitOfWork;
            // From here on, every selection change raised by the handler is mirrored onto the tree
            // through ElementHandlerChangeSelectionEvent.
            this.elementHandler.ElementSelectionChangedEvent += ElementHandlerChangeSelectionEvent;
            CommandHandler = commandHandler;
            CommandHandler = commandHandler ?? throw new ArgumentNullException(nameof(commandHandler));
            // True only when the project's stored method equals BasedOnFEMDesign; every other
            // method value gives false.
            FEMDesignCalculation = unitOfWork.OtherProjectInformationRepository.GetMethodEnum() ==
                                   Domain.DataTransferObject.Enums.MethodEnum.BasedOnFEMDesign;
            AnyAxis = unitOfWork.GridLineRepository.GetAll().Any();
            // The grid lines are read twice, once for the AnyAxis check and again inside ReadAxis.
            Axis = ReadAxis();
        }


        public bool FEMDesignCalculation
        {
            get => fEMDesignCalculation;
            set
            {
                if (fEMDesignCalculation == value)
                    return;
                fEMDesignCalculation = value;
                OnPropertyChanged();
            }
        }

        public bool AnyAxis
        {
            get => anyAxis;
            private set
            {
                if (anyAxis == value)
                    return;
                anyAxis = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<AxisViewModel> Axis
        {
            get => axis;
            private set
            {
                if (Equals(axis, value))
                    return;
                axis = value;
                OnPropertyChanged();
            }
        }

        public ProjectRootViewModel Root
        {
            get => root;
            set
            {
                if (Equals(root, value))
                    return;
                root = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoadingData
        {
            get => isLoadingData;
            set
            {
                if (isLoadingData == value)
                    return;
                isLoadingData = value;
                OnPropertyChanged();
            }
        }

        public IProjectManagerCommandHandler CommandHandler
        {
            get => commandHandler;
            private set
            {
                if (Equals(commandHandler, value))
                    return;
                commandHandler = value;
                // TreeViewDoubleClick and IsolateElement are raised as well because their execute
                // methods call CommandHandler, and since each getter builds a new command, a
                // rebind picks up the current handler.
                OnPropertyChanged(nameof(TreeViewDoubleClick));
                OnPropertyChanged(nameof(IsolateElement));
                OnPropertyChanged(nameof(CommandHandler));
            }
        }

        /// <summary>
        /// Each read of these properties returns a new RelayParameterizedCommand instance.
        /// </summary>
        public ICommand ElementSelectionChanged => new RelayParameterizedCommand(SelectionChangedExecute);
        public ICommand TreeViewDoubleClick => new RelayParameterizedCommand(TreeViewDoubleClickExecute);

        public ICommand IsolateElement => new RelayParameterizedCommand(IsolateElementExecute);

        private void ElementHandlerChangeSelectionEvent(object sender,
            ElementSelectionChangedEventArgs e)
        {
            // Nothing is mirrored while blocked or loading, or before Root has been set.
            if (!SelectionChangedCanExecute() || Root == null)
                return;
            blockElementHandler = true;
            // A GUID is looked up in both the element and grid-line dictionaries, because it may
            // belong to either. IsSelected is only written when it differs, so tree items that
            // already match raise no extra change.
            foreach (Guid added in e.Added)
            {
                if (Root.ElementDictionary.TryGetValue(added,
                    out ElementDataViewModel elementDataViewModel) &&
                    !elementDataViewModel.IsSelected)
                    elementDataViewModel.IsSelected = true;
                if (Root.GridLinesElementDictionary.TryGetValue(added,
                    out ElementDataViewModel gridLineDataViewModel) &&
                    !gridLineDataViewModel.IsSelected)
                    gridLineDataViewModel.IsSelected = true;
            }
            foreach (Guid removed in e.Removed)
            {
                if (Root.ElementDictionary.TryGetValue(removed,
                    out ElementDataViewModel elementDataViewModel) &&
                    elementDataViewModel.IsSelected)
                    elementDataViewModel.IsSelected = false;
                if (Root.GridLinesElementDictionary.TryGetValue(removed,
                    out ElementDataViewModel gridLineDataViewModel) &&
                    gridLineDataViewModel.IsSelected)
                    gridLineDataViewModel.IsSelected = false;
            }
            // Reset after both loops so later tree clicks reach the handler again.
            blockElementHandler = false;
        }

        private void IsolateElementExecute(object element)
        {
            // Any parameter that is not an ElementDataViewModel is ignored.
            if (!(element is ElementDataViewModel elementData)) return;
            // The element is selected in the handler first, and Isolate then receives a one-item
            // array holding just its GUID.
            elementHandler.Select(elementData.ElementGuid);
            var selection = new[] { elementData.ElementGuid };
            if (CommandHandler.Isolate.CanExecute(selection))
                CommandHandler.Isolate.Execute(selection);
        }

        private bool SelectionChangedCanExecute() => !blockElementHandler && !IsLoadingData;

        /// <summary>
        /// Unlike SelectionChangedCanExecute, this checks only the block flag and not
        /// IsLoadingData.
        /// </summary>
        private void SelectionChangedExecute(object param)
        {
            if (blockElementHandler)
                return;
            List<Guid> guids = new List<Guid>();
            if (param is StoreyViewModel storeyDataViewModel)
                guids.Add(storeyDataViewModel.StoreyData.StoreyGuid);
            if (param is GridLineViewModel gridLineDataViewModel)
                guids.Add(gridLineDataViewModel.GridLineData.GridLineGuid);
            // Every item in the collection must be an ElementDataViewModel, because Cast fails on
            // any other type.
            if (param is ItemCollection itemCollection)
            {
                var list = itemCollection.Cast<ElementDataViewModel>().ToList();
                // Unselected items are removed from the handler, then the selected ones become the
                // new list. For example, with A selected and B not and no Ctrl held: B is removed,
                // DeselectAll runs, and the code falls through to Select([A]).
                elementHandler.RemoveFromSelection(list.Where(o => !o.IsSelected).Select(o => o.ElementGuid));
                guids = list.Where(x => x.IsSelected).Select(x => x.ElementGuid).ToList();
                if (IsCtrlPressed)
                {
                    elementHandler.AddToSelection(guids);
                    return;
                }
                elementHandler.DeselectAll();
            }
            // Storey and grid-line parameters give a single GUID, which is added with Ctrl and
            // replaces the selection without it.
            if (IsCtrlPressed)
            {
                elementHandler.AddToSelection(guids);
                return;
            }
            elementHandler.Select(guids);
        }

        private void TreeViewDoubleClickExecute(object obj)
        {
            if (!(obj is BaseDataViewModel baseData))
                return;

            List<Guid> guids = new List<Guid>();

            // Only these four item types are expanded. Enumerating one of them yields the GUIDs it
            // covers, each taken as a Guid.
            if (baseData is ElementCategoryDataViewModel ||
                baseData is StoreyViewModel ||
                baseData is GridLineViewModel ||
                baseData is ProjectViewModel)
            {
                foreach (Guid element in baseData)
                    guids.Add(element);
            }

            // Any other item type, or a group with no members, leaves the list empty, so nothing
            // is selected or isolated.
            if (guids.Count == 0)
                return;

            if (IsCtrlPressed)
            {
                elementHandler.AddToSelection(guids);
            }
            else
            {
                elementHandler.Select(guids);
            }

            // Isolate gets the handler's whole selection, so with Ctrl held the elements selected
            // before the double-click are isolated too.
            var selection = elementHandler.GetSelection();
            if (CommandHandler.Isolate.CanExecute(selection))
                CommandHandler.Isolate.Execute(selection);
        }

        private IEnumerable<AxisViewModel> ReadAxis()
        {
            var gridLines = unitOfWork.GridLineRepository.GetAll();
            var axisNumber = gridLines
                              .Where(x => x.IdIsLetter == false)
                              .OrderBy(x => x.Prefix)
                              .ThenBy(x => x.Id)
                              .Select(gridLine => new AxisViewModel()
                              {
                                  Guid = gridLine.Guid,
                                  Name = gridLine.GetGridLineName()
                              })
                              .ToList();
            var axisAlphaBattle = gridLines
                                 .Where(x => x.IdIsLetter)
                                 .OrderBy(x => x.Prefix)
                                 .ThenBy(x => x.Id)
                                 .Select(gridLine => new AxisViewModel()
                                 {
                                     Guid = gridLine.Guid,
                                     Name = gridLine.GetGridLineName()
                                 })
                                 .ToList();
            // The letter axes are appended after the numeric ones, so one list holds both groups
            // in that order.
            axisNumber.AddRange(axisAlphaBattle);
            return axisNumber;
        }
    }
}
