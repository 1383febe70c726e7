/*
 * Holds the default print options as property initializers. Most are on/off switches for report
 * sections such as logo, checks, bars, elevations, surface load plans and floor plans; four more
 * set line-load style, print format, paper orientation and paper size. Two copy methods differ in
 * how many properties they carry over.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Print;

namespace Domain.Models.Settings.Print
{
    public class WelveTiaDefaultPrintSettings : IPrintSettings, ICloneable<IPrintSettings>
    {
        /// <summary>
        /// These initializer values are what both a new instance and any property left out of
        /// DeepCopy end up with.
        /// </summary>
        public bool PrintCompanyLogo { get; set; } = false;

        public bool PrintEquilibriumCheck { get; set; } = false;

        public bool AddExcel { get; set; } = false;

        public bool PrintToolTipsTip { get; set; } = true;

        public bool PrintUserInformation { get; set; } = true;

        public bool PrintCalculationChecks { get; set; } = true;

        public bool PrintBeams { get; set; } = false;

        public bool PrintColumns { get; set; } = false;

        public bool PrintFictitiousBars { get; set; } = false;

        public bool PrintTrusses { get; set; } = false;
        public bool PrintBarsAllLoadCombinations { get; set; } = false;

        public bool PrintBarsAbsMaxMin { get; set; } = false;

        public bool PrintTableOfContents { get; set; } = false;

        public bool PrintElevations { get; set; } = true;
        public bool IsAllStoreysPrintedInSinglePage { get; set; } = false;
        public bool PrintSingleShells { get; set; } = false;

        public bool PrintMaximumElevations { get; set; } = false;

        public bool PrintSurfaceLoadPlansLoadCases { get; set; } = true;

        public bool PrintSurfaceLoadPlansLoadCombinations { get; set; } = true;

        public bool PrintFloorPlan { get; set; } = true;

        public bool PrintFloorPlanLoadCombinationPerPage { get; set; } = false;

        public bool PrintFloorPlanAllLoadCombinationsInOne { get; set; } = false;

        public bool PrintFloorPlanMaximumLoadCombinationType { get; set; } = false;

        public FloorPlanLineLoadStyle FloorPlanLineLoadStyle { get; set; } = FloorPlanLineLoadStyle.Intensity;

        public PrintFormat PrintFormat { get; set; } = PrintFormat.FullSizeFormat;

        public PaperOrientation PaperOrientationOptimization { get; set; } = PaperOrientation.BestFittedSmallestPaperSize;

        public PaperSize DrawingPaperSize { get; set; } = PaperSize.A3;

        public IPrintSettings DeepCopy()
        {
            // The copy takes the logo, tooltip, Excel, table of contents, check, user information,
            // storey, floor plan and layout values from this instance. The bar, beam, column,
            // truss, elevation, single shell and surface load plan flags are not assigned, so they
            // take their initializer defaults.
            return new WelveTiaDefaultPrintSettings()
            {
                PrintCompanyLogo = PrintCompanyLogo,
                PrintToolTipsTip = PrintToolTipsTip,
                AddExcel = AddExcel,
                PrintTableOfContents = PrintTableOfContents,
                PrintEquilibriumCheck = PrintEquilibriumCheck,
                PrintUserInformation = PrintUserInformation,
                PrintCalculationChecks = PrintCalculationChecks,
                IsAllStoreysPrintedInSinglePage = IsAllStoreysPrintedInSinglePage,
                PrintFloorPlan = PrintFloorPlan,
                PrintFloorPlanLoadCombinationPerPage = PrintFloorPlanLoadCombinationPerPage,
                PrintFloorPlanAllLoadCombinationsInOne = PrintFloorPlanAllLoadCombinationsInOne,
                PrintFloorPlanMaximumLoadCombinationType = PrintFloorPlanMaximumLoadCombinationType,

                FloorPlanLineLoadStyle = FloorPlanLineLoadStyle,
                PrintFormat = PrintFormat,
                PaperOrientationOptimization = PaperOrientationOptimization,
                DrawingPaperSize = DrawingPaperSize
            };
        }

        public IPrintSettings ShallowCopy()
        {
            // MemberwiseClone copies every property value as it is, unlike DeepCopy.
            return (IPrintSettings)MemberwiseClone();
        }
    }
}
