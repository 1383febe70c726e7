/*
 * Builds the location summary for a properties panel from the current element selection: the
 * storey height range and the grid lines the selection lies on. SelectionChanged is the entry
 * point. It recomputes the storey and grid-line texts through the unit of work's repositories,
 * then shows the section only if either text is non-empty. Each text property raises a change
 * notification only when its value really changes, and the expanded state is loaded from and saved
 * to the prefab settings repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.ViewModels.Base;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;

namespace PribeDex.Eyeshot.ViewModels.Properties
{
    public class LocationPropertiesViewModel : BaseViewModel
    {
        private readonly IUnitOfWork unitOfWork;

        private bool locationIsVisible;
        private bool locationIsExpanded;
        [CanBeNull] private string storeys;
        [CanBeNull] private string storeysToolTip;
        [CanBeNull] private string gridLines;
        [CanBeNull] private string gridLinesToolTip;

        public LocationPropertiesViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            // Going through the setter means a stored true is written straight back to settings
            // and notified, while a stored false equals the field default and does nothing.
            LocationIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsLocationExpandedEyeshot();
        }


        public bool LocationIsVisible
        {
            get => locationIsVisible;
            set
            {
                if (locationIsVisible == value)
                {
                    return;
                }

                locationIsVisible = value;
                OnPropertyChanged(nameof(LocationIsVisible));
            }
        }

        public bool LocationIsExpanded
        {
            get => locationIsExpanded;
            set
            {
                if (locationIsExpanded == value) { return; }

                locationIsExpanded = value;
                OnPropertyChanged(nameof(LocationIsExpanded));

                // Saves every real change, so the next instance built over the same settings
                // starts in the same state.
                unitOfWork.PrefabSettingsRepository.SetIsLocationExpandedEyeshot(locationIsExpanded);
            }
        }

        [CanBeNull]
        public string Storeys
        {
            get => storeys;
            set
            {
                // Ordinal equality also treats two nulls as equal, so clearing an already cleared
                // value raises no notification.
                if (string.Equals(storeys, value, StringComparison.Ordinal))
                {
                    return;
                }

                storeys = value;
                OnPropertyChanged(nameof(Storeys));
            }
        }

        [CanBeNull]
        public string StoreysToolTip
        {
            get => storeysToolTip;
            set
            {
                if (string.Equals(storeysToolTip, value, StringComparison.Ordinal))
                {
                    return;
                }

                storeysToolTip = value;
                OnPropertyChanged(nameof(StoreysToolTip));
            }
        }

        [CanBeNull]
        public string GridLines
        {
            get => gridLines;
            set
            {
                if (string.Equals(gridLines, value, StringComparison.Ordinal))
                {
                    return;
                }

                gridLines = value;
                OnPropertyChanged(nameof(GridLines));
            }
        }

        [CanBeNull]
        public string GridLinesToolTip
        {
            get => gridLinesToolTip;
            set
            {
                if (string.Equals(gridLinesToolTip, value, StringComparison.Ordinal))
                {
                    return;
                }

                gridLinesToolTip = value;
                OnPropertyChanged(nameof(GridLinesToolTip));
            }
        }


        public void SelectionChanged(IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection)
        {
            SetStoreys(elementSelection);
            SetGridLines(elementSelection);
            // This must run after both setters, because it reads the texts they have just
            // produced.
            LocationIsVisible = !string.IsNullOrEmpty(Storeys) || !string.IsNullOrEmpty(GridLines);
        }

        private void SetStoreys(IEnumerable<IElementDefinition<IElementMark>> elements)
        {
            // Clearing first means an empty selection, or one with no known storeys, leaves both
            // texts null.
            Storeys = null;
            StoreysToolTip = null;

            // Elements on the same storey collapse to a single id before the repository lookup.
            var uniqueGuids = new HashSet<Guid>();

            foreach (var elementDefinition in elements)
            {
                uniqueGuids.Add(elementDefinition.Element.Storey);
            }

            var storeys = unitOfWork.StoreyRepository.SelectStoreysOrderedByHeight(uniqueGuids).ToList();

            if (storeys.Any() == false)
            {
                return;
            }

            // A single storey at height 3 gives "3" with its name as the tooltip. Storeys at 0, 3
            // and 6 give "0 - 6", because the list is ordered by height and only the lowest and
            // highest are shown.
            if (storeys.Count == 1)
            {
                Storeys = storeys.First().Height.ToString(System.Globalization.CultureInfo.InvariantCulture);
                StoreysToolTip = storeys.First().Name;
            }
            else
            {
                Storeys = $"{storeys.First().Height} - {storeys.Last().Height}";
                StoreysToolTip = storeys.First().Name + " - " + storeys.Last().Name;
            }
        }

        private void SetGridLines(IEnumerable<IElementDefinition<IElementMark>> elements)
        {
            GridLines = null;
            GridLinesToolTip = null;

            var planes = elements.GetUniqueVerticalPlanes().ToList();

            if (planes.Any() == false)
            {
                return;
            }

            // The repository's grid lines are walked in name order, and only those whose Guid
            // appears among the selection's grid lines are kept, so the output order follows
            // names.
            var gridLinesInSelection = unitOfWork.GridLineRepository.GetGridLinesFromPlaneSelection(planes).ToList();
            var stringBuilder = new StringBuilder();

            foreach (var allOrderedGridLine in unitOfWork.GridLineRepository.GetAllGridLinesOrderedByName())
            {
                // The double negative is true when at least one selected grid line shares this
                // Guid.
                if (!gridLinesInSelection.All(x => x.Guid != allOrderedGridLine.Guid))
                {
                    stringBuilder.Append(allOrderedGridLine.GetGridLineName()).Append(", ");
                }
            }

            // When no grid line matched, both texts stay null.
            if (stringBuilder.Length < 1)
            {
                return;
            }

            // This removes the trailing ", " left by the last append.
            GridLinesToolTip = stringBuilder.Remove(stringBuilder.Length - 2, 2).ToString();
            // Lists of up to 18 characters are shown whole. A longer list is cut to its first 19
            // characters plus "...", so a 25-character list shows 22 characters, while the tooltip
            // keeps the full list.
            GridLines = GridLinesToolTip?.Length <= 18
                ? GridLinesToolTip ?? ""
                : GridLinesToolTip.Substring(0, Math.Min(GridLinesToolTip.Length, 19)) + "...";
        }
    }
}
