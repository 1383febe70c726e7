/*
 * Describes the print options for a report as one mutable set of switches, grouped into overview,
 * load, floor, output and bar sections. Most members are boolean toggles. The output group instead
 * carries enums for print format, paper orientation and drawing paper size, and the floor group
 * carries a line-load drawing style. The ICloneable<IPrintSettings> base types cloning to this
 * same interface.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.Print
{
    public interface IPrintSettings : ICloneable<IPrintSettings>
    {
        #region Overview

        bool PrintCompanyLogo { get; set; }

        bool PrintTableOfContents { get; set; }

        bool PrintEquilibriumCheck { get; set; }

        #endregion

        #region Load

        bool PrintSurfaceLoadPlansLoadCases { get; set; }

        bool PrintSurfaceLoadPlansLoadCombinations { get; set; }
        #endregion

        #region Floor

        bool PrintFloorPlan { get; set; }
        bool PrintElevations { get; set; }
        bool PrintMaximumElevations { get; set; }
        bool PrintSingleShells { get; set; }
        /// <summary>
        /// These three load-combination layouts are separate booleans, and this contract does not
        /// make them mutually exclusive.
        /// </summary>
        bool PrintFloorPlanLoadCombinationPerPage { get; set; }
        bool PrintFloorPlanAllLoadCombinationsInOne { get; set; }
        bool PrintFloorPlanMaximumLoadCombinationType { get; set; }
        bool PrintUserInformation { get; set; }
        bool PrintToolTipsTip { get; set; }

        bool AddExcel { get; set; }

        bool IsAllStoreysPrintedInSinglePage { get; set; }

        bool PrintCalculationChecks { get; set; }

        FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; }

        #endregion

        #region Output

        PrintFormat PrintFormat { get; set; }

        PaperOrientation PaperOrientationOptimization { get; set; }

        PaperSize DrawingPaperSize { get; set; }
        #endregion
        #region Bar

        bool PrintBarsAllLoadCombinations { get; set; }

        bool PrintBarsAbsMaxMin { get; set; }
        
        bool PrintBeams { get; set; }

        bool PrintColumns { get; set; }

        bool PrintFictitiousBars { get; set; }

        bool PrintTrusses { get; set; }
        #endregion
    }
}
