/*
 * Sorts the building selector's elements into the bar lists that callers ask for: beams, columns,
 * trusses, fictitious bars, bars crossing the set plane, and anchorages. Single lists are read
 * straight from buildingSelector.ElementsObject at call time. Combined lists are built as a new
 * List on each call. The "excluding anchorages" variants drop every truss that an anchorage refers
 * to. The class also builds string keys for anchorages and bar loads, and projects where a bar
 * meets the plane into 2D.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Mark;
using Domain.Services.Bar.Anchorage;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.Services.Selector.Elements;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Element.Builder
{
    class BarSelector : IBarSelector
    {
        /// <summary>
        /// Every query reads through this selector, so results follow its current elements,
        /// location and load combination.
        /// </summary>
        private readonly BuildingSelector buildingSelector;

        public BarSelector(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBeams()
        {
            return buildingSelector.ElementsObject.Beams;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetColumns()
        {
            return buildingSelector.ElementsObject.Columns;
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetAllFictitiousBars()
        {
            return buildingSelector.ElementsObject.FictitiousBars;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetAllTrusses()
        {
            return buildingSelector.ElementsObject.Trusses;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetNotAnchorageTrusses()
        {
            // Except drops any truss referenced by an anchorage, using the element definitions'
            // equality, and also removes repeated trusses. The final ToList stops callers from
            // re-running the anchorage query on each enumeration.
            return GetAllTrusses().ToList().Except(GetRebarAnchorage().Select(x => x.Truss)).ToList();
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingSetPlane()
        {
            return buildingSelector.ElementsObject.IntersectingBars;
        }

        public bool AnyBarsIntersectingSetPlane()
        {
            // Goes through the selector returned by buildingSelector.Bars(). The fictitious list
            // is only checked when the regular intersecting list is empty.
            if (buildingSelector.Bars().GetBarsIntersectingSetPlane().Any())
            {
                return true;
            }

            if (buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane().Any())
            {
                return true;
            }

            return false;
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingSetPlane()
        {
            return buildingSelector.ElementsObject.IntersectingFictitiousBars;
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsIntersectingSetPlane()
        {
            // Regular bars come before fictitious ones. Adding both into one IBarLocationMark list
            // compiles only because IElementDefinition is covariant in its mark type.
            var allBars = new List<IElementDefinition<IBarLocationMark>>();
            allBars.AddRange(GetBarsIntersectingSetPlane());
            allBars.AddRange(GetFictitiousBarsIntersectingSetPlane());
            return allBars;
        }

        public IEnumerable<IAnchorage> GetRebarAnchorage()
        {
            return buildingSelector.ElementsObject.Anchorage;
        }

        public string GetRebarAnchorageReference(IAnchorage anchorage)
        {
            // Height stays 0.0 when no storey is set, so a key is still produced.
            var storeyHeight = 0.0;
            if (buildingSelector.Location.Get.Storey() != null)
            {
                storeyHeight = buildingSelector.Location.Get.Storey().Height;
            }

            // Parts are joined with no separator. For example, truss guid G, height 3.2 and
            // combination guid C give "G3.2C".
            return $"{anchorage.Truss.Element.Guid}{storeyHeight}{buildingSelector.Loads.Get.LoadCombination().Guid}";
        }

        public string GetBarLoadReference(System.Guid barElementGuid, double placement)
        {
            // Placement is formatted with the current culture. The key changes with the active
            // load combination.
            return $"{barElementGuid}{placement}{buildingSelector.Loads.Get.LoadCombination().Guid}";
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlane()
        {
            // Order is beams, columns, then all trusses, including those used by anchorages.
            var barElements = new List<IElementDefinition<IBarMark>>();
            barElements.AddRange(GetBeams());
            barElements.AddRange(GetColumns());
            barElements.AddRange(GetAllTrusses());
            return barElements;
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlane()
        {
            var barElements = new List<IElementDefinition<IBarLocationMark>>();
            barElements.AddRange(GetBarsOnPlane());
            barElements.AddRange(GetAllFictitiousBars());
            return barElements;
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlaneExcludingAnchorages()
        {
            // Same order as GetBarsOnPlane, but trusses tied to an anchorage are left out.
            var barElements = new List<IElementDefinition<IBarMark>>();
            barElements.AddRange(GetBeams());
            barElements.AddRange(GetColumns());
            barElements.AddRange(GetNotAnchorageTrusses());
            return barElements;
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlaneExcludingAnchorages()
        {
            // Fictitious bars are appended after the non-anchorage trusses.
            var barElements = new List<IElementDefinition<IBarLocationMark>>();
            barElements.AddRange(GetBeams());
            barElements.AddRange(GetColumns());
            barElements.AddRange(GetNotAnchorageTrusses());
            barElements.AddRange(GetAllFictitiousBars());
            return barElements;
        }

        public IEnumerable<IElementDefinition<IBarLocationMark>> SelectAll()
        {
            // Nothing is deduplicated, so an element in both the on-plane and intersecting lists
            // appears twice.
            var allBars = new List<IElementDefinition<IBarLocationMark>>();
            allBars.AddRange(GetAllBarsOnPlane());
            allBars.AddRange(GetBarsIntersectingSetPlane());
            allBars.AddRange(GetFictitiousBarsIntersectingSetPlane());
            return allBars;
        }

        public Point2D GetBar2DIntersectingPointOnPlane(IElementDefinition<IBarLocationMark> bar)
        {
            // The segment runs from the bar's placement to its last edge point, moved from local
            // to global with the element's quaternion and placement. The plane intersection is
            // then flattened to 2D with the selector's quaternion. Last() throws if the edge has
            // no points.
            return buildingSelector.Get.Plane().GetIntersectingPointOnPlaneBetweenPoints(bar.Element.Placement,
                bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement)).TransformToPoint2D(buildingSelector.Get.Quaternion());
        }
    }
}
