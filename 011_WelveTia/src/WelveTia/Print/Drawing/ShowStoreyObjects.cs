/*
 * Holds on/off flags for what a storey drawing shows and uses them with the building selector to
 * size the layer-button area. LayerButtonHeight starts from one row, adds rows only for flagged
 * object kinds that the current selection contains, and returns 15 units per row. The result
 * depends on whatever location and filters the selector holds when it is called.
 */
using System.Linq;
using Common.InversionOfControl.Base;
using Domain.Language.Printing;
using Domain.Services.Element;
using Domain.Services.Selector;

namespace WelveTia.Print.Drawing
{
    public class ShowStoreyObjects
    {
        public bool ShellsIsDrawn { get; set; }
        public bool ColumnsIsDrawn { get; set; }
        public bool BeamsIsDrawn { get; set; }
        public bool RebarAnchorageIsDrawn { get; set; }
        public bool GridLinesIsDrawn { get; set; }
        public bool DimensionLinesIsDrawn { get; set; }
        public bool SpanDirectionsIsDrawn { get; set; }
        public bool ReactionsIsDrawn { get; set; }
        public bool SurfaceLoadsLoadCasesIsDrawn { get; set; }
        public bool SurfaceLoadsLoadCombinationsIsDrawn { get; set; }
        public bool CoordinateSystem { get; set; }
        public bool StabilizingSystemIsolate { get; set; }

        /// <summary>
        /// Example: shells drawn with walls present and reactions drawn gives 1+1+2 = 4 rows, and
        /// grid lines drawn gives 5, so the method returns 75.
        /// </summary>
        public double LayerButtonHeight(IBuildingSelector buildingSelector)
        {
            var rows = 1;
            // Reactions add their two rows only inside this branch, so reactions drawn without any
            // walls add nothing.
            if (ShellsIsDrawn && buildingSelector.Shells().GetWalls().Any())
            {
                rows += 1;
                if (ReactionsIsDrawn)
                {
                    rows += 2;
                }
            }

            // Counts only anchorages whose truss left vector is vertical (|Z| within 1e-4 of 1),
            // the same test PdfCanvasAnchorages.Create uses to pick what it draws.
            if (RebarAnchorageIsDrawn && buildingSelector.Bars().GetRebarAnchorage().Any(x => System.Math.Abs(System.Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z)-1) < System.Math.Pow(10, -4)))
            {
                rows += 1;
            }

            // Beams and columns are tested together here for a vertical left vector; the beams
            // branch below uses the same list but tests for a horizontal one (|Z| below 1e-4).
            // Each branch adds at most one row, however many elements match.
            if (ColumnsIsDrawn)
            {
                var elementDefinitions = buildingSelector.Bars().GetBeams().ToList();
                elementDefinitions.AddRange(buildingSelector.Bars().GetColumns());
                if (elementDefinitions.Any(x => System.Math.Abs(System.Math.Abs(x.Element.Quaternion.GetLeftVector().Z) - 1) < System.Math.Pow(10, -4)))
                {
                    rows += 1;
                }
            }
            if (BeamsIsDrawn)
            {
                var elementDefinitions = buildingSelector.Bars().GetBeams().ToList();
                elementDefinitions.AddRange(buildingSelector.Bars().GetColumns());
                if (elementDefinitions.Any(x => System.Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < System.Math.Pow(10, -4)))
                {
                    rows += 1;
                }
                
            }

            // Grid and dimension lines add a row whenever their flag is set, without checking
            // whether any exist.
            if (GridLinesIsDrawn)
            {
                rows += 1;
            }
            if (DimensionLinesIsDrawn)
            {
                rows += 1;
            }

            return rows * 15;
        }

    }
}
