/*
 * Drives the properties side panel by listening for element selection changes, matching the
 * selected Guids to element definitions and handing that list to five section view models. It also
 * tracks whether the panel is open, pinned and how wide it is, and saves the pin flag through the
 * settings repository. The constructor subscribes to selection changes, restores the saved pin
 * state and width, builds the sections, and then fetches the rebar truss elements that the
 * material section receives on each selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.Selection;

namespace PribeDex.Eyeshot.ViewModels.Properties
{
    public class PropertiesViewModel : BaseViewModel
    {
        private readonly ElementHandler elementHandler;
        private readonly IUnitOfWork unitOfWork;
        [NotNull] private readonly IElementJoinedMarkService elementJoinedMarkService;
        [NotNull] private readonly EyeshotViewModel eyeshotViewModel;
        private bool propertiesIsPined;

        /// <summary>
        /// Obtained in the constructor and passed to the material section on every selection
        /// change.
        /// </summary>
        private readonly IEnumerable<IAnchorage> rebars;


        private bool propertiesIsOpen;
        /// <summary>
        /// Panel width: 30 when unpinned, 300 when pinned, as set in the constructor and
        /// PinProperties.
        /// </summary>
        private int propertiesWidth = 30;


        public PropertiesViewModel(
            [NotNull] ElementHandler elementHandler,
            [NotNull] IUnitOfWork unitOfWork,
            [NotNull] IElementJoinedMarkService elementJoinedMarkService,
            [NotNull] EyeshotViewModel eyeshotViewModel
        )
        {
            this.elementHandler = elementHandler;
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.eyeshotViewModel = eyeshotViewModel;


            // From here on, selection changes in the element handler run
            // ElementHandlerChangeSelectionEvent.
            this.elementHandler.ElementSelectionChangedEvent += ElementHandlerChangeSelectionEvent;

            // Going through the property setter means a saved value of true is written straight
            // back to the repository, because the field starts false.
            PropertiesIsPined = unitOfWork.PrefabSettingsRepository.GetIsPropertiesPinnedEyeshot();
            PropertiesWidth = PropertiesIsPined ? 300 : 30;

            GeneralInformationViewModel =
                new GeneralInformationPropertiesViewModel(elementHandler, unitOfWork, elementJoinedMarkService);
            LocationViewModel = new LocationPropertiesViewModel(unitOfWork);
            GeometryViewModel =
                new GeometryPropertiesViewModel(unitOfWork, elementJoinedMarkService, eyeshotViewModel);
            MaterialViewModel = new MaterialPropertiesViewModel(unitOfWork);
            CalculationViewModel =
                new CalculationPropertiesViewModel(unitOfWork, elementJoinedMarkService, eyeshotViewModel);

            rebars = this.elementJoinedMarkService.GetRebarTrussElements();
        }

        /// <summary>
        /// Each read builds a new RelayCommand, so a binding that re-reads the property receives a
        /// fresh instance.
        /// </summary>
        public ICommand MouseEnterPropertiesCommand => new RelayCommand(MouseEnterProperties);

        public ICommand MouseLeavePropertiesCommand => new RelayCommand(MouseLeaveProperties);

        public ICommand PinPropertiesCommand => new RelayCommand(PinProperties);

        public MaterialPropertiesViewModel MaterialViewModel { get; }

        public GeometryPropertiesViewModel GeometryViewModel { get; }

        public LocationPropertiesViewModel LocationViewModel { get; }

        public GeneralInformationPropertiesViewModel GeneralInformationViewModel { get; }

        public CalculationPropertiesViewModel CalculationViewModel { get; }

        public int PropertiesWidth
        {
            get => propertiesWidth;
            set
            {
                // Skipping equal values avoids change notifications that would make the view redo
                // its layout for nothing.
                if (propertiesWidth == value) return;
                propertiesWidth = value;
                OnPropertyChanged("PropertiesWidth");
            }
        }

        public bool PropertiesIsOpen
        {
            get => propertiesIsOpen;
            set
            {
                if (propertiesIsOpen == value) return;
                propertiesIsOpen = value;
                OnPropertyChanged("PropertiesIsOpen");
            }
        }

        public bool PropertiesIsPined
        {
            get => propertiesIsPined;
            set
            {
                if (propertiesIsPined == value) return;
                propertiesIsPined = value;

                // Raising a change for PinPropertiesCommand makes bindings fetch a new command
                // object, and every real toggle is persisted right away.
                OnPropertyChanged("PinPropertiesCommand");
                OnPropertyChanged("PropertiesIsPined");
                unitOfWork.PrefabSettingsRepository.SetIsPropertiesPinnedEyeshot(propertiesIsPined);
            }
        }

        private void ElementHandlerChangeSelectionEvent(object sender, ElementSelectionChangedEventArgs e)
        {
            // Selection changes are ignored until the main view model has a project root.
            if (eyeshotViewModel.ProjectRoot == null) return;

            var selectionGuids = elementHandler.GetSelection();

            // Keeps the definitions whose element Guid is in the selection, so the list follows
            // GetAllElements order, not selection order, and an empty selection gives an empty
            // list.
            var selectedElements = elementJoinedMarkService.GetAllElements()
                .Where(elementDefinition => selectionGuids.Contains(elementDefinition.Element.Guid)).ToList();

            // All sections get the same list, and only the material section also receives the
            // rebar elements.
            GeneralInformationViewModel.SelectionChanged(selectedElements);
            GeometryViewModel.SelectionChanged(selectedElements);
            MaterialViewModel.SelectionChanged(selectedElements, rebars);
            LocationViewModel.SelectionChanged(selectedElements);
            CalculationViewModel.SelectionChanged(selectedElements);
        }

        private void MouseEnterProperties()
        {
            // Hovering opens the panel, and leaving closes it.
            PropertiesIsOpen = true;
        }

        private void MouseLeaveProperties()
        {
            PropertiesIsOpen = false;
        }

        private void PinProperties()
        {
            // Toggles the pin, then sizes the panel to match and clears the hover state: unpinned
            // → pinned gives width 300 and open false, and pinned → unpinned gives width 30.
            PropertiesIsPined = !PropertiesIsPined;
            PropertiesWidth = PropertiesIsPined ? 300 : 30;
            PropertiesIsOpen = false;
        }
    }
}
