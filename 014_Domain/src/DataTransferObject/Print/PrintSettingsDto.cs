/*
 * Carries the report options as flags and enum choices; on a new instance every flag is false and
 * each enum holds its zero value.
 */
using Domain.DataTransferObject.Enums;

namespace Domain.DataTransferObject.Print
{
    /// <summary>
    /// What the report of this project prints.
    /// </summary>
    public class PrintSettingsDto
    {
        public bool PrintCompanyLogo { get; set; }
        public bool PrintTableOfContents { get; set; }
        public bool PrintEquilibriumCheck { get; set; }
        public bool PrintSurfaceLoadPlansLoadCases { get; set; }
        public bool PrintSurfaceLoadPlansLoadCombinations { get; set; }
        public bool PrintFloorPlan { get; set; }
        public bool PrintElevations { get; set; }
        public bool PrintMaximumElevations { get; set; }
        public bool PrintSingleShells { get; set; }
        /// <summary>
        /// These three floor plan options are independent flags; nothing here stops more than one
        /// from being true at once.
        /// </summary>
        public bool PrintFloorPlanLoadCombinationPerPage { get; set; }
        public bool PrintFloorPlanAllLoadCombinationsInOne { get; set; }
        public bool PrintFloorPlanMaximumLoadCombinationType { get; set; }
        public bool PrintUserInformation { get; set; }
        public bool PrintToolTipsTip { get; set; }
        public bool AddExcel { get; set; }
        public bool IsAllStoreysPrintedInSinglePage { get; set; }
        public bool PrintCalculationChecks { get; set; }
        public FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; }
        public PrintFormat PrintFormat { get; set; }
        public PaperOrientation PaperOrientationOptimization { get; set; }
        public PaperSize DrawingPaperSize { get; set; }
        /// <summary>
        /// These six bar flags, like the rest, are plain bools with no rule tying them together.
        /// </summary>
        public bool PrintBarsAllLoadCombinations { get; set; }
        public bool PrintBarsAbsMaxMin { get; set; }
        public bool PrintBeams { get; set; }
        public bool PrintColumns { get; set; }
        public bool PrintFictitiousBars { get; set; }
        public bool PrintTrusses { get; set; }
    }
}
