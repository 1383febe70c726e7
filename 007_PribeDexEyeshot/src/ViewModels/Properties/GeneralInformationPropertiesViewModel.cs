/*
 * Backs a properties panel that summarises the current element selection. SelectionChanged derives
 * a shortened name list, a wrapped tooltip, the distinct element types and tri-state checkbox
 * values, and it stores the selected elements whose mark passes IsFEMMark. The two commands then
 * act on that stored list: one writes the stabilizing flag back onto those elements, and the other
 * marks every element lying on their planes as printed and selects them. SelectionChanged must run
 * before either command, because both read the stored list. The expanded state of the panel is
 * loaded from and saved to the prefab settings repository.
 */
namespace PribeDex.Eyeshot.ViewModels.Properties
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.ExtensionMethods.Geometry.Dimensions3D;
    using Common.Geometry;
    using Common.Interfaces.Geometry.Dimensions3D;
    using Common.ViewModels.Base;
    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension.ElementDefinition;
    using Domain.Services.Element;
    using Domain.UnitOfWork;
    using global::PribeDex.Eyeshot.Selection;
    using JetBrains.Annotations;
    using Selection;

    public class GeneralInformationPropertiesViewModel : BaseViewModel
    {

        /// <summary>
        /// Used only to select the elements that the print-plane command touches.
        /// </summary>
        [NotNull]
        private readonly ElementHandler elementHandler;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private bool generalInformationIsExpanded;
        /// <summary>
        /// Selected elements whose mark passes IsFEMMark, replaced on each SelectionChanged and
        /// null before the first call; both command handlers read it.
        /// </summary>
        private List<IElement> stabilizingElements;
        private bool generalInformationIsVisible;
        private string elementNames;
        private string elementNamesToolTip;
        private IEnumerable<ElementType> elementTypes;
        private bool isStabilizingElementVisible;
        /// <summary>
        /// Tri-state value: null means the stored elements disagree or there are none, and the
        /// command then leaves them unchanged.
        /// </summary>
        private bool? isStabilizingElement;
        private bool isPrintShellElementPlaneVisible;
        private bool? printShellElementPlane;

        public GeneralInformationPropertiesViewModel([NotNull] ElementHandler elementHandler, IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementHandler = elementHandler;
            this.unitOfWork = unitOfWork;
            // Read once here and never refreshed afterwards.
            this.IsPrefabInViewerMode = unitOfWork.DefaultProjectInformationRepository.GetIsInViewerMode();
            this.elementJoinedMarkService = elementJoinedMarkService;

            // This assignment goes through the setter, so a stored true raises PropertyChanged and
            // is written back to the repository. A stored false equals the field's default and
            // changes nothing.
            this.GeneralInformationIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsGeneralInformationExpandedEyeshot();
        }

        public bool IsPrefabInViewerMode { get; }

        public bool GeneralInformationIsExpanded
        {
            get => this.generalInformationIsExpanded;

            set
            {
                if (this.generalInformationIsExpanded == value)
                {
                    return;
                }

                this.generalInformationIsExpanded = value;
                this.OnPropertyChanged(nameof(this.GeneralInformationIsExpanded));
                // Each real change is persisted, and the constructor reads it back on the next
                // construction.
                this.unitOfWork.PrefabSettingsRepository.SetIsGeneralInformationExpandedEyeshot(this.generalInformationIsExpanded);
            }
        }

        public bool GeneralInformationIsVisible
        {
            get => this.generalInformationIsVisible;

            set
            {
                if (this.generalInformationIsVisible == value)
                {
                    return;
                }

                this.generalInformationIsVisible = value;
                this.OnPropertyChanged(nameof(this.GeneralInformationIsVisible));
            }
        }

        public string ElementNames
        {
            get => this.elementNames;

            set
            {
                if (string.Equals(this.elementNames, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.elementNames = value;
                this.OnPropertyChanged(nameof(this.ElementNames));
            }
        }

        public string ElementNamesToolTip
        {
            get => this.elementNamesToolTip;

            set
            {
                if (string.Equals(this.elementNamesToolTip, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.elementNamesToolTip = value;
                this.OnPropertyChanged(nameof(this.ElementNamesToolTip));
            }
        }

        public IEnumerable<ElementType> ElementTypes
        {
            get => this.elementTypes;

            set
            {
                // This compares references, and SelectionChanged assigns a new Distinct query each
                // time, so every selection raises the notification.
                if (Equals(this.elementTypes, value))
                {
                    return;
                }

                this.elementTypes = value;
                this.OnPropertyChanged(nameof(this.ElementTypes));
            }
        }

        public bool IsStabilizingElementVisible
        {
            get => this.isStabilizingElementVisible;

            set
            {
                if (this.isStabilizingElementVisible == value)
                {
                    return;
                }

                this.isStabilizingElementVisible = value;
                this.OnPropertyChanged(nameof(this.IsStabilizingElementVisible));
            }
        }

        public bool? IsStabilizingElement
        {
            get => this.isStabilizingElement;

            set
            {
                if (Nullable.Equals(this.isStabilizingElement, value))
                {
                    return;
                }

                this.isStabilizingElement = value;
                // Notifying the command property makes bindings re-read its getter, which hands
                // out a new RelayCommand.
                this.OnPropertyChanged(nameof(this.IsStabilizingElementChangedCommand));
                this.OnPropertyChanged(nameof(this.IsStabilizingElement));
            }
        }

        public bool IsPrintShellElementPlaneVisible
        {
            get => this.isPrintShellElementPlaneVisible;

            set
            {
                if (this.isPrintShellElementPlaneVisible == value)
                {
                    return;
                }

                this.isPrintShellElementPlaneVisible = value;
                this.OnPropertyChanged(nameof(this.IsPrintShellElementPlaneVisible));
            }
        }

        public bool? PrintShellElementPlane
        {
            get => this.printShellElementPlane;

            set
            {
                if (Nullable.Equals(this.printShellElementPlane, value))
                {
                    return;
                }

                this.printShellElementPlane = value;
                this.OnPropertyChanged(nameof(this.PrintShellElementPlaneChangedCommand));
                this.OnPropertyChanged(nameof(this.PrintShellElementPlane));
            }
        }

        /// <summary>
        /// Each read of this property constructs a new RelayCommand instance.
        /// </summary>
        public System.Windows.Input.ICommand IsStabilizingElementChangedCommand
        {
            get
            {
                return new RelayCommand(this.IsStabilizingElementChanged);
            }
        }

        public System.Windows.Input.ICommand PrintShellElementPlaneChangedCommand
        {
            get
            {
                return new RelayCommand(this.PrintElementPlaneChanged);
            }
        }
        /// <summary>
        /// Applies the tri-state print value. A mixed (null) value does nothing. Otherwise, for
        /// each distinct plane of the stored elements, it gathers every element from the
        /// joined-mark service on that plane, sets IsElementPrinted on all of them and selects them
        /// by Guid.
        /// </summary>
        private void PrintElementPlaneChanged()
        {
            if (!this.PrintShellElementPlane.HasValue)
            {
                return;
            }

            var printShellElementPlane = this.PrintShellElementPlane.Value;
            // When the stored elements yield no plane, nothing is printed or selected.
            var planes = this.stabilizingElements.GetUniquePlanes().ToList();
            if (!planes.Any())
            {
                return;
            }

            var elementsOnPlane = new List<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>>();
            foreach (var plane in planes)
            {
                // GetAllElements is queried again for each plane, so an element lying on two
                // planes is gathered once per plane.
                elementsOnPlane.AddRange(this.elementJoinedMarkService.GetAllElements().Where(x => x.IsOnPlane(plane)));
            }

            // This reaches elements outside the current selection, namely any element on a shared
            // plane.
            elementsOnPlane.ForEach(x => x.Element.IsElementPrinted = printShellElementPlane);
            this.elementHandler.Select(elementsOnPlane.Select(x => x.Element.Guid));
        }

        /// <summary>
        /// Refreshes every displayed value from the new selection and replaces the stored element
        /// list that the commands act on.
        /// </summary>
        public void SelectionChanged(IReadOnlyCollection<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elementSelection)
        {
            this.ElementNames = GetElementNames(elementSelection);
            this.ElementNamesToolTip = GetElementNamesToolTip(elementSelection);
            // This is a deferred Distinct over the passed collection, so it is re-evaluated on
            // each enumeration.
            this.ElementTypes = elementSelection.Select(x => x.Mark.Type).Distinct();
            // An empty selection gives null names and no types, which hides the section.
            this.GeneralInformationIsVisible = !string.IsNullOrEmpty(this.ElementNames) || this.ElementTypes.Any();
            this.stabilizingElements = elementSelection.Where(x => x.Mark.IsFEMMark()).Select(x => x.Element).ToList();

            var isStabilizingElements = new HashSet<bool?>();
            foreach (var element in this.stabilizingElements)
            {
                isStabilizingElements.Add(element.IsStabilizingElement);
            }

            // Example: flags {true, false} give null, shown as indeterminate. {true, true}
            // collapse to {true}, which gives true. No stored elements give an empty set, and
            // FirstOrDefault returns null.
            this.IsStabilizingElement = isStabilizingElements.Count == 2 ? null : isStabilizingElements.FirstOrDefault();

            var isPrintElementPlane = new HashSet<bool?>();
            // Uses the same IsFEMMark filter as the stored list but reads IsElementPrinted.
            foreach (var element in elementSelection.Where(x => x.Mark.IsFEMMark()))
            {
                isPrintElementPlane.Add(element.Element.IsElementPrinted);
            }

            this.PrintShellElementPlane = isPrintElementPlane.Count == 2 ? null : isPrintElementPlane.FirstOrDefault();
            this.IsStabilizingElementVisible = this.stabilizingElements.Count != 0;
            // Unlike the value above, this checks the whole selection for FEM shells or profiled
            // plates.
            this.IsPrintShellElementPlaneVisible = elementSelection.Any(x => x.Mark.IsFEMShell() || x.Mark.Type == ElementType.ProfiledPlate);
        }

        /// <summary>
        /// Gets a comma separated list of element names
        /// </summary>
        /// <param name="elements">The elements</param>
        /// <returns>Element names</returns>
        private static string GetElementNames(IReadOnlyCollection<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elements)
        {
            if (elements == null)
            {
                return null;
            }

            if (!elements.Any())
            {
                return null;
            }

            // A single element, or a first name longer than 21 characters, shows only that first
            // name. So the loop below is reached only when the first name has at most 21
            // characters.
            if (elements.Count == 1 || (elements.Count > 1 && elements.First().Element.Name.Length > 21))
            {
                var firstElementName = elements.First().Element.Name;
                // Example: a 24-character name keeps its first 18 characters plus "...", which
                // gives 21 characters.
                return firstElementName.Length >= 21 ? firstElementName.Substring(0, 18) + "..." : firstElementName;
            }

            var elementNames = new System.Text.StringBuilder();
            var namesCounter = 0;
            foreach (var element in elements)
            {
                var name = element.Element.Name;
                // Each name is counted with its two-character ", " separator against a
                // 21-character budget.
                namesCounter += name.Length + 2;
                if (namesCounter > 21)
                {
                    // Only a first name of 20 or 21 characters can overflow here. It is cut to 19
                    // characters so something still shows.
                    if (elementNames.Length == 0)
                    {
                        elementNames.Append(name.Substring(0, 19));
                    }

                    break;
                }

                elementNames.Append(name + ", ");
            }

            // Drops the final two characters, which normally is the trailing ", ".
            var names = elementNames.ToString().Substring(0, elementNames.ToString().Length - 2) ?? "";

            // Example: "Beam1", "Col22", "Slab3", "X" give running counts 7, 14, 21 and 24. The
            // break happens at "X", so the result is "Beam1, Col22, Slab3...".
            return namesCounter <= 21 ? names : names + "...";
        }

        /// <summary>
        /// Gets a comma separated list of element names with tooltip
        /// </summary>
        /// <param name="elements">The elements</param>
        /// <returns>Element names with tooltip</returns>
        private static string GetElementNamesToolTip(IReadOnlyCollection<IElementDefinition<Domain.Models.Dimension.Mark.IElementMark>> elements)
        {
            // An empty collection gives null. Unlike GetElementNames, a null collection is not
            // checked.
            if (elements.FirstOrDefault() == null)
            {
                return null;
            }

            var elementNames = new System.Text.StringBuilder();
            var namesCounter = 0;
            foreach (var element in elements)
            {
                var name = element.Element.Name;
                namesCounter += name.Length + 2;
                // Starts a new line once the running width passes 100 and restarts the count with
                // the current name. Example: three 48-character names count 50, 100 and 150, so
                // only the third begins a new line.
                if (namesCounter > 100)
                {
                    elementNames.AppendLine();
                    namesCounter = name.Length + 2;
                }

                elementNames.Append(name + ", ");
            }

            // Removes the last ", ". Line breaks follow the ", " of the previous name, so each
            // earlier line still ends with a separator.
            return elementNames.ToString().Substring(0, elementNames.ToString().Length - 2);
        }

        /// <summary>
        /// Update the stabilizing element indicator
        /// </summary>
        private void IsStabilizingElementChanged()
        {
            // A mixed selection shows null, and nothing is written until the user picks a definite
            // value.
            if (!this.IsStabilizingElement.HasValue)
            {
                return;
            }

            var isStabilizingElement = this.IsStabilizingElement.Value;
            // Writes to the elements stored by the last SelectionChanged, not to the whole
            // selection.
            foreach (var element in this.stabilizingElements)
            {
                element.IsStabilizingElement = isStabilizingElement;
            }
        }
    }
}
