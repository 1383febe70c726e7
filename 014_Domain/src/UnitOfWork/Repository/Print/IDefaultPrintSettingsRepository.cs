/*
 * Declares per-option access to report printing settings. There is a getter and a setter for each
 * boolean print option, plus four enum-typed options: floor plan line load style, print format,
 * paper orientation and drawing paper size. IPrintSettingsRepository builds on this interface with
 * whole-object transfer.
 */
using Domain.DataTransferObject.Enums;

namespace Domain.UnitOfWork.Repository.Print
{
    public interface IDefaultPrintSettingsRepository
    {
        bool GetPrintCompanyLogo();
        bool GetPrintTableOfContents();
        bool GetPrintEquilibriumCheck();
        bool GetPrintElevations();
        bool GetPrintMaximumElevations();
        bool GetPrintSingleShells();
        bool GetPrintSurfaceLoadPlanLoadCases();
        bool GetPrintSurfaceLoadPlanLoadCombinations();
        /// <summary>
        /// AnyPrintFloorPlan is the only member here without a matching setter; every other getter
        /// pairs with a Set method of the same name.
        /// </summary>
        bool AnyPrintFloorPlan();
        bool GetPrintFloorPlan();
        /// <summary>
        /// Three floor-plan layout options: one load combination per page, all load combinations in
        /// one, and maximum by load combination type. Each is a separate bool, so nothing in this
        /// contract ties them to one another.
        /// </summary>
        bool GetFloorPlanOneLoadCombinationPerPage();
        bool GetFloorPlanAllLoadCombinationsInOne();
        bool GetFloorPlanMaximumLoadCombinationType();
        bool GetPrintUserInformation();
        bool GetAddExcel();
        bool GetPrintToolTipsTip();
        bool GetIsAllStoreysPrintedInSinglePage();
        bool GetPrintCalculationChecks();
        /// <summary>
        /// The four bar category flags cover beams, columns, fictitious bars and trusses, the same
        /// split IBarRepository filters on.
        /// </summary>
        bool GetPrintBeams();
        bool GetPrintColumns();
        bool GetPrintFictitiousBars();
        bool GetPrintTrusses();
        bool GetPrintBarsAllLoadCombinations();
        bool GetPrintBarsAbsMaxMin();
        FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle();
        PrintFormat GetPrintFormat();
        /// <summary>
        /// The getter is named Optimization but returns a PaperOrientation; the setter below uses
        /// the same name and type.
        /// </summary>
        PaperOrientation GetPaperOrientationOptimization();
        PaperSize GetDrawingPaperSize();

        void SetPrintCompanyLogo(bool printCompanyLogo);
        void SetPrintTableOfContents(bool printTableOfContents);
        void SetPrintEquilibriumCheck(bool printEquilibriumCheck);
        void SetPrintElevations(bool printElevations);
        void SetPrintMaximumElevations(bool printMaximumElevations);
        void SetPrintSingleShells(bool value);
        /// <summary>
        /// Both surface load plan setters take a parameter named printSurfaceLoadPlan. The method
        /// name alone decides whether the load case flag or the load combination flag is set.
        /// </summary>
        void SetPrintSurfaceLoadPlanLoadCases(bool printSurfaceLoadPlan);
        void SetPrintSurfaceLoadPlanLoadCombinations(bool printSurfaceLoadPlan);
        void SetPrintFloorPlan(bool printFloorPlan);
        void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage);
        void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne);
        void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType);
        void SetPrintUserInformation(bool printUserInformation);
        void SetPrintToolTipsTip(bool printToolTipsTip);
        void SetAddExcel(bool addExcel);
        void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage);
        void SetPrintCalculationChecks(bool printCalculationChecks);
        void SetPrintBeams(bool printBeams);
        void SetPrintColumns(bool printColumns);
        void SetPrintFictitiousBars(bool printFictitiousBars);
        void SetPrintTrusses(bool printTrusses);
        void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations);
        void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin);
        void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle);
        void SetPrintFormat(PrintFormat printFormat);
        void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization);
        void SetDrawingPaperSize(PaperSize paperSize);
    }
}
