/*
 * Drives a geometry properties panel for the current element selection. SelectionChanged stores
 * the selection and turns it into display strings: shell width, height and thickness, bar length,
 * and cover thickness and alignment. Cover thickness is edited through CoverThickness, which works
 * in millimetres but stores metres. Cover alignment is edited through a combobox whose change
 * callback, Changed, rewrites each selected cover's physical alignment offset. Both edit paths
 * find the covers to change by matching Guids from the stored selection against the joined mark
 * service. They redraw covers and walls only if something changed and the show-cover-thickness
 * setting is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Builders.Math;
using Common.Combobox;
using Common.Enum;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Geometry;
using Common.ViewModels.Base;
using Domain.Language.EyeshotPage;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Eyeshot;

namespace PribeDex.Eyeshot.ViewModels.Properties
{
    public class GeometryPropertiesViewModel : BaseViewModel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly EyeshotPageLanguage eyeshotPageLanguage = new EyeshotPageLanguage();

        private bool geometryIsExpanded;
        private IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly EyeshotViewModel eyeshotViewModel;
        /// <summary>
        /// Held in metres; the CoverThickness property reads and writes it in millimetres.
        /// </summary>
        private double coverThickness;
        private bool geometryIsVisible;
        private bool isSetPhysicalAlignmentForCoverVisible;
        private string width;
        private string height;
        private string shellThickness;
        private string length;
        private string variableCoverThickness;

        public GeometryPropertiesViewModel(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, EyeshotViewModel eyeshotViewModel)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.eyeshotViewModel = eyeshotViewModel;
            // Assigned through the setter, so a stored true raises a change notification and
            // writes the same value back to the repository.
            GeometryIsExpanded = unitOfWork.PrefabSettingsRepository.GetIsGeometryExpandedEyeshot();

            // Items are added in the order Top, Center, Bottom, so Items[1] is Center, which the
            // CoverThickness setter relies on. Changed is registered as the selection callback,
            // and "-" is the text shown when several values are selected.
            ComboBoxViewModel = ComboBox.AddItem().Enum(TopBottomCenter.Top).Text(geometryLanguage.Top.UppercaseFirst()).SetStaticResource("CoverTop").ToolTip(eyeshotPageLanguage.SetCoverAlignmentTop.UppercaseFirst()).Return()
                .AddItem().Enum(TopBottomCenter.Center).Text(geometryLanguage.Center.UppercaseFirst()).SetStaticResource("CoverCenter").ToolTip(eyeshotPageLanguage.SetCoverAlignmentCenter.UppercaseFirst()).Return()
                .AddItem().Enum(TopBottomCenter.Bottom).Text(geometryLanguage.Bottom.UppercaseFirst()).SetStaticResource("CoverBottom").ToolTip(eyeshotPageLanguage.SetCoverAlignmentBottom.UppercaseFirst()).Return()
                .FunctionOnSelectedValueChange(Changed)
                .SetTextOnMultipleValuesSelectedItem().Text("-").Return()
                .Build();
        }

        public ComboBoxViewModel ComboBoxViewModel { get; }

        public bool GeometryIsVisible
        {
            get => geometryIsVisible;
            set
            {
                if (geometryIsVisible == value) return;
                geometryIsVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsSetPhysicalAlignmentForCoverVisible
        {
            get => isSetPhysicalAlignmentForCoverVisible;
            set
            {
                if (isSetPhysicalAlignmentForCoverVisible == value) return;
                isSetPhysicalAlignmentForCoverVisible = value;
                OnPropertyChanged();
            }
        }

        public string Width
        {
            get => width;
            set
            {
                if (string.Equals(width, value, StringComparison.Ordinal)) return;
                width = value;
                OnPropertyChanged();
            }
        }

        public string Height
        {
            get => height;
            set
            {
                if (string.Equals(height, value, StringComparison.Ordinal)) return;
                height = value;
                OnPropertyChanged();
            }
        }

        public string ShellThickness
        {
            get => shellThickness;
            set
            {
                if (string.Equals(shellThickness, value, StringComparison.Ordinal)) return;
                shellThickness = value;
                OnPropertyChanged();
            }
        }

        public string Length
        {
            get => length;
            set
            {
                if (string.Equals(length, value, StringComparison.Ordinal)) return;
                length = value;
                OnPropertyChanged();
            }
        }

        public bool GeometryIsExpanded
        {
            get => geometryIsExpanded;
            set
            {
                if (geometryIsExpanded == value) return;
                geometryIsExpanded = value;
                OnPropertyChanged();
                unitOfWork.PrefabSettingsRepository.SetIsGeometryExpandedEyeshot(geometryIsExpanded);
            }
        }

        public double CoverThickness
        {
            // Converts the stored metres to millimetres, e.g. 0.02 becomes 20.
            get => coverThickness * 1000;
            set
            {
                if (coverThickness == value) return;
                // The incoming value is in millimetres, so 25 is stored as 0.025.
                coverThickness = value / 1000;
                OnPropertyChanged();

                // Reads elementSelection, so SelectionChanged must have stored a selection before
                // this setter runs. The marks edited are the instances returned by the joined mark
                // service, matched by Guid, not the selection's own objects.
                IEnumerable<IElementDefinition<IElementMark>> covers = elementSelection.Where(x => x.Mark is CoverMark);
                var coverElements = elementJoinedMarkService.GetCoverElements().Where(x => covers.Select(c => c.Element.Guid).Contains(x.Element.Guid)).ToList();

                var changed = false;
                foreach (IElementDefinition<ICoverMark> coverElement in coverElements)
                    if (!(coverElement.Mark.Thickness * 1000).Equals(value))
                    {
                        coverElement.Mark.Thickness = coverThickness;
                        // Reads back the value just stored. A zero thickness forces Center
                        // alignment on the cover and moves the combobox to its Center item. Any
                        // other thickness applies the alignment currently selected in the
                        // combobox.
                        if (!CoverThickness.Equals(0d))
                            coverElement.Mark.SetAlignment((TopBottomCenter)ComboBoxViewModel.SelectedValue);
                        else
                        {
                            coverElement.Mark.SetAlignment(TopBottomCenter.Center);
                            ComboBoxViewModel.SelectedValue = ComboBoxViewModel.Items[1].Enum;
                        }

                        changed = true;
                    }

                // Redraws only when at least one cover was written and the show-cover-thickness
                // setting is on. The redraw takes the Guids of every matched cover, not only the
                // changed ones.
                if (changed && unitOfWork.EyeshotSettingsRepository.GetShowCoverThickness())
                {
                    eyeshotViewModel.ViewportViewModel.RefreshCoversAndWalls(coverElements.Select(x => x.Element.Guid));
                    eyeshotViewModel.RestoreElementColors();
                }
            }
        }

        public string VariableCoverThickness
        {
            get => variableCoverThickness;
            set
            {
                if (string.Equals(variableCoverThickness, value, StringComparison.Ordinal)) return;
                variableCoverThickness = value;
                OnPropertyChanged();
            }
        }

        public void SelectionChanged(IReadOnlyCollection<IElementDefinition<IElementMark>> elementSelection)
        {
            // Stored first because SetCoverSizes may assign CoverThickness, whose setter filters
            // elementSelection.
            this.elementSelection = elementSelection;
            SetShellSizes(elementSelection);
            SetBarDimension(elementSelection);
            SetCoverSizes(elementSelection.ToList());
            // The panel shows if any shell or bar text was produced or any cover is selected, even
            // when every text field is empty.
            GeometryIsVisible = !string.IsNullOrEmpty(Width) || !string.IsNullOrEmpty(Height) || !string.IsNullOrEmpty(ShellThickness) || !string.IsNullOrEmpty(Length) || elementSelection.Any(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Cover);
            IsSetPhysicalAlignmentForCoverVisible = elementSelection.Any(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Cover);
        }

        private void SetCoverSizes(List<IElementDefinition<IElementMark>> elements)
        {
            var coverElements = elements.Where(x => x.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Cover).ToList();
            // Thicknesses are in millimetres and deduplicated. For example, covers of 0.02 and
            // 0.03 give [20, 30].
            var thicknesses = coverElements.Select(x => x.CastMark<IThicknessMark>().Thickness * 1000).Distinct().ToList();
            var alignments = coverElements.Select(x => x.CastMark<CoverMark>().GetAlignment()).Distinct().ToList();

            // With no covers, neither case matches, so CoverThickness and VariableCoverThickness
            // keep their previous values. With one value, e.g. 20, CoverThickness is set to 20 and
            // its setter writes it back to covers that differ. With [20, 30], the text becomes "20
            // - 30" and CoverThickness is left unchanged.
            switch (thicknesses.Count)
            {
                case 1:
                    CoverThickness = thicknesses.First();
                    VariableCoverThickness = CoverThickness.ToString();
                    break;
                case > 1:
                    VariableCoverThickness = $"{thicknesses.Min()} - {thicknesses.Max()}";
                    break;
            }

            // A single shared alignment is selected in the combobox. Mixed alignments switch it to
            // multiple-selected mode, where the "-" text applies. No covers leaves the combobox as
            // it was.
            switch (alignments.Count)
            {
                case 1:
                    ComboBoxViewModel.SelectedValue = alignments.First();
                    ComboBoxViewModel.MultipleItemsSelected = false;
                    break;
                case > 1:
                    ComboBoxViewModel.MultipleItemsSelected = true;
                    ComboBoxViewModel.Multiple = 0;
                    break;
            }
        }

        private void SetBarDimension(IEnumerable<IElementDefinition<IElementMark>> elements)
        {
            // Cleared before the early returns, so a previous bar's length never stays visible.
            Length = null;
            if (elements == null) return;
            List<IElementDefinition<IElementMark>> elementMarks = elements.Where(x => !x.Mark.IsPlane()).ToList();
            // A length is shown only when exactly one non-plane element is in the selection.
            if (elementMarks.Count != 1) return;
            // Rounded to three decimals of a metre, e.g. 2.34567 becomes "2.346 m".
            double barLength = elementMarks.First().CastMark<IBarLocationMark>().GetLength().Round(3);
            Length = new MathTextBuilder().Append(barLength).AppendUnit(" m").Build();
        }

        private void SetShellSizes(IEnumerable<IElementDefinition<IElementMark>> elements)
        {
            // All three are cleared up front so stale values vanish on every early return.
            Width = null;
            Height = null;
            ShellThickness = null;
            if (elements == null) return;
            var elementMarks = elements.Where(x => x.Mark.IsPlane()).ToList();
            // Only plane elements that report a thickness are considered. Their metre thicknesses
            // are deduplicated, so a value is shown only when they all agree.
            List<double> thicknesses = elementMarks.Where(x => x.HasThickness()).Select(x => x.CastMark<IThicknessMark>().Thickness).Distinct().ToList();
            if (thicknesses.Count == 1)
                ShellThickness = new MathTextBuilder().Append(thicknesses.First().Round(3) * 1000).AppendUnit(" mm").Build();

            // Width and height need exactly one plane element; the thickness above is shown for
            // any number of plane elements that share one value.
            if (elementMarks.Count != 1) return;
            IElementDefinition<IElementMark> elementMark = elementMarks.First();
            // The 2D bounding box is taken in the element's own rotation, and a copy of its size
            // is rounded to three decimals, e.g. 1.23456 becomes 1.235.
            Point2D size = elementMark.GetBoundingBox2D(elementMark.Element.Quaternion).Size.DeepCopy().Round(3);
            Width = new MathTextBuilder().Append(size.X).AppendUnit(" m").Build();
            Height = new MathTextBuilder().Append(size.Y).AppendUnit(" m").Build();
        }

        /// <summary>
        /// Returns false only when no selection has been stored yet; after that it returns true
        /// whether or not any cover was altered.
        /// </summary>
        public bool Changed()
        {
            if (elementSelection == null)
                return false;

            IEnumerable<IElementDefinition<IElementMark>> covers = elementSelection.Where(x => x.Mark is CoverMark);
            // Uses the same Guid matching as the CoverThickness setter, so edits reach the
            // service's cover instances.
            var coverElements = elementJoinedMarkService.GetCoverElements().Where(x => covers.Select(c => c.Element.Guid).Contains(x.Element.Guid)).ToList();

            var changed = false;
            foreach (IElementDefinition<ICoverMark> coverElement in coverElements)
            {
                // Half the cover thickness is the offset from the centre to a face. For example,
                // 0.04 gives 0.02 for Top and -0.02 for Bottom.
                var thickness = coverElement.Mark.Thickness / 2;
                switch (ComboBoxViewModel.SelectedValue)
                {
                    case TopBottomCenter.Center:
                        // Covers already in the chosen alignment are skipped, so they do not set
                        // changed.
                        if (coverElement.Mark.GetAlignment() == TopBottomCenter.Center) continue;
                        // Each alignment replaces the whole PhysicalAlignment list with a single
                        // offset point.
                        coverElement.Mark.PhysicalAlignment = new List<Point2D> { new(0, 0) };
                        changed = true;
                        break;
                    case TopBottomCenter.Top:
                        if (coverElement.Mark.GetAlignment() == TopBottomCenter.Top) continue;
                        coverElement.Mark.PhysicalAlignment = new List<Point2D> { new(0, thickness) };
                        changed = true;
                        break;
                    case TopBottomCenter.Bottom:
                        if (coverElement.Mark.GetAlignment() == TopBottomCenter.Bottom) continue;
                        coverElement.Mark.PhysicalAlignment = new List<Point2D> { new(0, -thickness) };
                        changed = true;
                        break;
                }
            }

            // Same redraw rule as the thickness setter: only after a real change and only when
            // cover thickness is displayed.
            if (changed && unitOfWork.EyeshotSettingsRepository.GetShowCoverThickness())
            {
                eyeshotViewModel.ViewportViewModel.RefreshCoversAndWalls(coverElements.Select(x => x.Element.Guid));
                eyeshotViewModel.RestoreElementColors();
            }

            return true;
        }
    }
}
