/*
 * PrintSettings holds the on/off switches and paper choices for printed output, and it inherits
 * its fields from PrintSettingsDto. The parameterless constructor sets the defaults: most sections
 * are printed, on A3 paper in full-size format, with paper orientation optimised for the smallest
 * fitting sheet. The second constructor copies every field from a DTO. ConvertToDto returns the
 * instance itself. DeepCopy creates a new object through the parameterless constructor and then
 * overwrites each field through an object initializer, so the defaults run first and are replaced.
 * A field added to the DTO must be added to the DTO constructor and to DeepCopy; otherwise copies
 * silently keep the constructor default, and DTO-built objects keep the field's type default.
 */
using System;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Print;

namespace Domain.Models.Dimension.Print
{
    public class PrintSettings : PrintSettingsDto, IPrintSettings, ICloneable<IPrintSettings>, IDto<PrintSettingsDto>
    {
        /// <summary>
        /// The defaults switch off the table of contents, the equilibrium check, single shells and
        /// the three optional floor-plan load-combination layouts, and switch on everything else
        /// listed here.
        /// </summary>
        public PrintSettings()
        {
            PrintCompanyLogo = true;
            PrintTableOfContents = false;
            PrintEquilibriumCheck = false;
            PrintToolTipsTip = true;
            AddExcel = true;
            PrintUserInformation = true;
            PrintCalculationChecks = true;


            IsAllStoreysPrintedInSinglePage = true;

            PrintSurfaceLoadPlansLoadCases = true;
            PrintSurfaceLoadPlansLoadCombinations = true;
            PrintFloorPlan = true;
            PrintFloorPlanLoadCombinationPerPage = false;
            PrintFloorPlanAllLoadCombinationsInOne = false;
            PrintFloorPlanMaximumLoadCombinationType = false;
            PrintElevations = true;
            PrintMaximumElevations = true;
            PrintSingleShells = false;
            FloorPlanLineLoadStyle = FloorPlanLineLoadStyle.Intensity;

            PrintFormat = PrintFormat.FullSizeFormat;
            PaperOrientationOptimization = PaperOrientation.BestFittedSmallestPaperSize;
            DrawingPaperSize = PaperSize.A3;

            PrintBeams = true;
            PrintColumns = true;
            PrintFictitiousBars = true;
            PrintTrusses = true;
            PrintBarsAllLoadCombinations = true;
            PrintBarsAbsMaxMin = true;
        }
        /// <summary>
        /// This constructor does not call the parameterless one, so any field not assigned here
        /// keeps its type default instead of the printing default.
        /// </summary>
        public PrintSettings(PrintSettingsDto dto)
        {
            PrintCompanyLogo = dto.PrintCompanyLogo;
            PrintToolTipsTip = dto.PrintToolTipsTip;
            AddExcel = dto.AddExcel;
            PrintTableOfContents = dto.PrintTableOfContents;
            PrintEquilibriumCheck = dto.PrintEquilibriumCheck;
            PrintUserInformation = dto.PrintUserInformation;
            PrintCalculationChecks = dto.PrintCalculationChecks;

            IsAllStoreysPrintedInSinglePage = dto.IsAllStoreysPrintedInSinglePage;

            PrintSurfaceLoadPlansLoadCases = dto.PrintSurfaceLoadPlansLoadCases;
            PrintSurfaceLoadPlansLoadCombinations = dto.PrintSurfaceLoadPlansLoadCombinations;
            PrintFloorPlan = dto.PrintFloorPlan;
            PrintElevations = dto.PrintElevations;
            PrintMaximumElevations = dto.PrintMaximumElevations;
            PrintSingleShells = dto.PrintSingleShells;
            PrintFloorPlanLoadCombinationPerPage = dto.PrintFloorPlanLoadCombinationPerPage;
            PrintFloorPlanAllLoadCombinationsInOne = dto.PrintFloorPlanAllLoadCombinationsInOne;
            PrintFloorPlanMaximumLoadCombinationType = dto.PrintFloorPlanMaximumLoadCombinationType;
            FloorPlanLineLoadStyle = dto.FloorPlanLineLoadStyle;

            PrintFormat = dto.PrintFormat;
            PaperOrientationOptimization = dto.PaperOrientationOptimization;
            DrawingPaperSize = dto.DrawingPaperSize;

            PrintBeams = dto.PrintBeams;
            PrintColumns = dto.PrintColumns;
            PrintFictitiousBars = dto.PrintFictitiousBars;
            PrintTrusses = dto.PrintTrusses;
            PrintBarsAllLoadCombinations = dto.PrintBarsAllLoadCombinations;
            PrintBarsAbsMaxMin = dto.PrintBarsAbsMaxMin;
        }

        public PrintSettingsDto ConvertToDto()
        {
            // Returns this same instance, so changes made later to these settings show in the
            // returned DTO.
            return this;
        }

        public IPrintSettings DeepCopy()
        {
            // The initializer runs after the parameterless constructor, so a field left out here
            // would quietly take the printing default and not the source's value.
            return new PrintSettings
            {
                PrintCompanyLogo = this.PrintCompanyLogo,
                PrintToolTipsTip = this.PrintToolTipsTip,
                AddExcel = this.AddExcel,
                PrintTableOfContents = this.PrintTableOfContents,
                PrintEquilibriumCheck = this.PrintEquilibriumCheck,
                PrintUserInformation = this.PrintUserInformation,
                PrintCalculationChecks = this.PrintCalculationChecks,

                PrintBeams = this.PrintBeams,
                PrintColumns = this.PrintColumns,
                PrintFictitiousBars = this.PrintFictitiousBars,
                PrintTrusses = this.PrintTrusses,
                PrintBarsAllLoadCombinations = this.PrintBarsAllLoadCombinations,
                PrintBarsAbsMaxMin = this.PrintBarsAbsMaxMin,

                IsAllStoreysPrintedInSinglePage = this.IsAllStoreysPrintedInSinglePage,

                PrintSurfaceLoadPlansLoadCases = this.PrintSurfaceLoadPlansLoadCases,
                PrintSurfaceLoadPlansLoadCombinations = this.PrintSurfaceLoadPlansLoadCombinations,
                PrintFloorPlan = this.PrintFloorPlan,
                PrintFloorPlanLoadCombinationPerPage = this.PrintFloorPlanLoadCombinationPerPage,
                PrintFloorPlanAllLoadCombinationsInOne = this.PrintFloorPlanAllLoadCombinationsInOne,
                PrintFloorPlanMaximumLoadCombinationType = this.PrintFloorPlanMaximumLoadCombinationType,
                PrintElevations = this.PrintElevations,
                PrintMaximumElevations = this.PrintMaximumElevations,
                PrintSingleShells = this.PrintSingleShells,
                FloorPlanLineLoadStyle = this.FloorPlanLineLoadStyle,

                PrintFormat = this.PrintFormat,
                PaperOrientationOptimization = this.PaperOrientationOptimization,
                DrawingPaperSize = this.DrawingPaperSize
            };
        }

        public IPrintSettings ShallowCopy()
        {
            // MemberwiseClone copies every field of this object into a new instance of the same
            // runtime type.
            return (IPrintSettings)MemberwiseClone();
        }
    }
}
