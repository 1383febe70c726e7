/*
 * Holds a project's print and report options as mutable fields, with one getter and one setter per
 * option, behind two repository interfaces. Whole settings move in through SetAllPrintSettings,
 * which copies from an IPrintSettings snapshot. They move out through GetAllPrintSettings, which
 * builds a fresh PrintSettings from the fields. Paper orientation, the StruXML load flag and the
 * two dates are outside that bulk path, and in this class only their own setters change them.
 * AnyPrintFloorPlan combines six floor plan and surface load plan flags into one answer that
 * callers can test before producing any plan output.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Print;
using Domain.UnitOfWork.Repository;
using Domain.UnitOfWork.Repository.Print;
using System;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// One instance serves both IPrintSettingsRepository and IDefaultPrintSettingsRepository, so a
    /// write made through either interface is seen by reads through the other. All state is in the
    /// protected fields below, which subclasses can read or overwrite directly without the setters.
    /// </summary>
    public class PrintSettingsRepository : IPrintSettingsRepository, IDefaultPrintSettingsRepository
    {
        /// <summary>
        /// These initializers are the values a new repository holds before any SetAllPrintSettings
        /// call. Company logo, user information, tooltips, Excel, calculation checks, single-page
        /// storeys and StruXML load assignment start true; every other flag starts false.
        /// </summary>
        protected bool PrintCompanyLogo = true;

        protected bool PrintUserInformation = true;

        protected bool PrintTableOfContents = false;

        protected bool PrintEquilibriumCheck = false;

        protected bool PrintElevations = false;

        protected bool PrintSingleShells = false;

        protected bool PrintMaximumElevations = false;

        protected bool PrintSurfaceLoadPlansLoadCases = false;

        protected bool PrintSurfaceLoadPlansLoadCombinations = false;

        protected bool PrintFloorPlan = false;

        /// <summary>
        /// The three floor plan mode flags are separate booleans, and nothing in this class keeps
        /// them exclusive, so several can be true at the same time.
        /// </summary>
        protected bool FloorPlanOneLoadCombinationPerPage = false;

        protected bool FloorPlanAllLoadCombinationsInOne = false;

        protected bool FloorPlanMaximumLoadCombinationType = false;

        protected bool PrintToolTipsTip = true;

        protected bool AddExcel = true;

        protected bool PrintCalculationChecks = true;

        protected bool IsAllStoreysPrintedInSinglePage = true;

        protected bool PrintBeams = false;

        protected bool PrintColumns = false;

        protected bool PrintFictitiousBars = false;

        protected bool PrintTrusses = false;

        protected bool PrintBarsAllLoadCombinations = false;

        protected bool PrintBarsAbsMaxMin = false;

        protected bool AssignLoadToStruXML = true;

        /// <summary>
        /// Enum defaults: line loads drawn as Graph, full-size print format, portrait orientation
        /// and A3 drawing paper.
        /// </summary>
        protected FloorPlanLineLoadStyle FloorPlanLineLoadStyle = FloorPlanLineLoadStyle.Graph;

        protected PrintFormat PrintFormat = PrintFormat.FullSizeFormat;

        protected PaperOrientation PaperOrientation = global::Domain.DataTransferObject.Enums.PaperOrientation.Portrait;

        protected PaperSize DrawingPaperSize = global::Domain.DataTransferObject.Enums.PaperSize.A3;

        /// <summary>
        /// Both dates are nullable and start null. Neither bulk method touches them, so they are
        /// kept only through SetCustomDate and SetRevisionDate.
        /// </summary>
        protected DateTime? CustomDate = null;

        protected DateTime? RevisionDate = null;

        /// <summary>
        /// Copies a settings snapshot into the fields. When isSameFile is true, it returns at once
        /// and every field keeps its current value, including edits made since the last load.
        /// </summary>
        public void SetAllPrintSettings(IPrintSettings printSettings, bool isSameFile = false)
        {
            if (isSameFile)
            {
                return;
            }

            // A null snapshot is replaced by a new PrintSettings, so the copied fields take that
            // type's own defaults instead of a NullReferenceException being thrown on the first
            // read below.
            if (printSettings is null)
            {
                printSettings = new PrintSettings();
            }

            // Only the members read below are copied. PaperOrientation, AssignLoadToStruXML,
            // CustomDate and RevisionDate keep whatever they held before the call.
            PrintCompanyLogo = printSettings.PrintCompanyLogo;
            PrintUserInformation = printSettings.PrintUserInformation;
            PrintTableOfContents = printSettings.PrintTableOfContents;
            PrintEquilibriumCheck = printSettings.PrintEquilibriumCheck;
            PrintSurfaceLoadPlansLoadCases = printSettings.PrintSurfaceLoadPlansLoadCases;
            PrintSurfaceLoadPlansLoadCombinations = printSettings.PrintSurfaceLoadPlansLoadCombinations;
            PrintFloorPlan = printSettings.PrintFloorPlan;
            PrintBeams = printSettings.PrintBeams;
            PrintColumns = printSettings.PrintColumns;
            PrintFictitiousBars = printSettings.PrintFictitiousBars;
            PrintTrusses = printSettings.PrintTrusses;
            PrintBarsAllLoadCombinations = printSettings.PrintBarsAllLoadCombinations;
            PrintBarsAbsMaxMin = printSettings.PrintBarsAbsMaxMin;
            // The floor plan mode names differ between the snapshot and the fields: for example,
            // PrintFloorPlanLoadCombinationPerPage feeds FloorPlanOneLoadCombinationPerPage.
            // GetAllPrintSettings maps them back under the same pairing, so renaming one side
            // needs both methods changed.
            FloorPlanMaximumLoadCombinationType = printSettings.PrintFloorPlanMaximumLoadCombinationType;
            FloorPlanOneLoadCombinationPerPage = printSettings.PrintFloorPlanLoadCombinationPerPage;
            FloorPlanAllLoadCombinationsInOne = printSettings.PrintFloorPlanAllLoadCombinationsInOne;
            PrintElevations = printSettings.PrintElevations;
            PrintMaximumElevations = printSettings.PrintMaximumElevations;
            PrintSingleShells = printSettings.PrintSingleShells;
            PrintToolTipsTip = printSettings.PrintToolTipsTip;
            AddExcel = printSettings.AddExcel;
            PrintCalculationChecks = printSettings.PrintCalculationChecks;
            IsAllStoreysPrintedInSinglePage = printSettings.IsAllStoreysPrintedInSinglePage;
            FloorPlanLineLoadStyle = printSettings.FloorPlanLineLoadStyle;
            PrintFormat = printSettings.PrintFormat;
            DrawingPaperSize = printSettings.DrawingPaperSize;
            PrintBeams = printSettings.PrintBeams;
            PrintColumns = printSettings.PrintColumns;
            PrintFictitiousBars = printSettings.PrintFictitiousBars;
            PrintTrusses = printSettings.PrintTrusses;
        }

        /// <summary>
        /// Null clears the custom date. The value is stored as given, with no comparison against
        /// RevisionDate.
        /// </summary>
        public void SetCustomDate(DateTime? customDate)
        {
            CustomDate = customDate;
        }

        /// <summary>
        /// Null until SetCustomDate stores a date.
        /// </summary>
        public DateTime? GetCustomDate()
        {
            return CustomDate;
        }

        public void SetRevisionDate(DateTime? revisionDate)
        {
            RevisionDate = revisionDate;
        }

        public DateTime? GetRevisionDate()
        {
            return RevisionDate;
        }

        /// <summary>
        /// Builds a new PrintSettings on every call, so changes made to the returned object do not
        /// reach these fields until it is passed back through SetAllPrintSettings.
        /// </summary>
        public IPrintSettings GetAllPrintSettings()
        {
            // PaperOrientation and AssignLoadToStruXML are not set in this initializer; like
            // SetAllPrintSettings, it carries every setting a project file holds.
            PrintSettings printSettings = new PrintSettings
            {
                PrintFloorPlanMaximumLoadCombinationType = FloorPlanMaximumLoadCombinationType,
                PrintFloorPlanLoadCombinationPerPage = FloorPlanOneLoadCombinationPerPage,
                PrintFloorPlanAllLoadCombinationsInOne = FloorPlanAllLoadCombinationsInOne,
                FloorPlanLineLoadStyle = FloorPlanLineLoadStyle,
                PrintFormat = PrintFormat,
                DrawingPaperSize = DrawingPaperSize,
                PrintUserInformation = PrintUserInformation,
                PrintTableOfContents = PrintTableOfContents,
                PrintEquilibriumCheck = PrintEquilibriumCheck,
                PrintFloorPlan = PrintFloorPlan,
                PrintSurfaceLoadPlansLoadCases = PrintSurfaceLoadPlansLoadCases,
                PrintSurfaceLoadPlansLoadCombinations = PrintSurfaceLoadPlansLoadCombinations,
                PrintCompanyLogo = PrintCompanyLogo,
                PrintToolTipsTip = PrintToolTipsTip,
                AddExcel = AddExcel,
                PrintCalculationChecks = PrintCalculationChecks,
                PrintElevations = PrintElevations,
                PrintMaximumElevations = PrintMaximumElevations,
                PrintSingleShells = PrintSingleShells,
                IsAllStoreysPrintedInSinglePage = IsAllStoreysPrintedInSinglePage,
                PrintBeams = PrintBeams,
                PrintColumns = PrintColumns,
                PrintFictitiousBars = PrintFictitiousBars,
                PrintTrusses = PrintTrusses,
                PrintBarsAllLoadCombinations = PrintBarsAllLoadCombinations,
                PrintBarsAbsMaxMin = PrintBarsAbsMaxMin
            };

            return printSettings;
        }

        /// <summary>
        /// Getters from here on return the current field value with no computation, reflecting the
        /// last single setter or SetAllPrintSettings call, whichever came later.
        /// </summary>
        public bool GetPrintCompanyLogo()
        {
            return PrintCompanyLogo;
        }

        public bool GetPrintTableOfContents()
        {
            return PrintTableOfContents;
        }

        public bool GetPrintEquilibriumCheck()
        {
            return PrintEquilibriumCheck;
        }

        public bool GetPrintElevations()
        {
            return PrintElevations;
        }

        public bool GetPrintMaximumElevations()
        {
            return PrintMaximumElevations;
        }

        public bool GetPrintSingleShells()
        {
            return PrintSingleShells;
        }

        /// <summary>
        /// The same flag also counts toward AnyPrintFloorPlan, so enabling surface load plans alone
        /// makes that method return true.
        /// </summary>
        public bool GetPrintSurfaceLoadPlanLoadCases()
        {
            return PrintSurfaceLoadPlansLoadCases;
        }

        public bool GetPrintSurfaceLoadPlanLoadCombinations()
        {
            return PrintSurfaceLoadPlansLoadCombinations;
        }

        /// <summary>
        /// Returns true as soon as one of six flags is set, checked in order: the plain floor plan,
        /// the three floor plan modes, then the two surface load plan flags. For example, with only
        /// PrintSurfaceLoadPlansLoadCombinations true, the first five branches fall through and the
        /// sixth returns true; with all six false, the result is false. Elevation, shell and bar
        /// flags are not consulted.
        /// </summary>
        public bool AnyPrintFloorPlan()
        {
            if (PrintFloorPlan)
            {
                return true;
            }
            else if (FloorPlanOneLoadCombinationPerPage)
            {
                return true;
            }
            else if (FloorPlanAllLoadCombinationsInOne)
            {
                return true;
            }
            else if (FloorPlanMaximumLoadCombinationType)
            {
                return true;
            }
            else if (PrintSurfaceLoadPlansLoadCases)
            {
                return true;
            }
            else if (PrintSurfaceLoadPlansLoadCombinations)
            {
                return true;
            }

            return false;
        }

        public bool GetPrintFloorPlan()
        {
            return PrintFloorPlan;
        }

        public bool GetFloorPlanOneLoadCombinationPerPage()
        {
            return FloorPlanOneLoadCombinationPerPage;
        }

        public bool GetFloorPlanAllLoadCombinationsInOne() => FloorPlanAllLoadCombinationsInOne;

        public bool GetFloorPlanMaximumLoadCombinationType() => FloorPlanMaximumLoadCombinationType;

        public bool GetPrintUserInformation()
        {
            return PrintUserInformation;
        }

        public bool GetAddExcel()
        {
            return AddExcel;
        }

        public bool GetPrintToolTipsTip()
        {
            return PrintToolTipsTip;
        }

        public bool GetIsAllStoreysPrintedInSinglePage()
        {
            return IsAllStoreysPrintedInSinglePage;
        }

        public bool GetPrintCalculationChecks()
        {
            return PrintCalculationChecks;
        }

        public bool GetPrintBeams()
        {
            return PrintBeams;
        }

        public bool GetPrintColumns()
        {
            return PrintColumns;
        }

        public bool GetPrintFictitiousBars()
        {
            return PrintFictitiousBars;
        }

        public bool GetPrintTrusses()
        {
            return PrintTrusses;
        }

        public bool GetPrintBarsAllLoadCombinations()
        {
            return PrintBarsAllLoadCombinations;
        }

        public bool GetPrintBarsAbsMaxMin()
        {
            return PrintBarsAbsMaxMin;
        }

        /// <summary>
        /// Starts true and, within this class, changes only through SetAssignLoadToStruXML.
        /// </summary>
        public bool GetAssignLoadToStruXML()
        {
            return AssignLoadToStruXML;
        }

        public FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle()
        {
            return FloorPlanLineLoadStyle;
        }

        public PrintFormat GetPrintFormat()
        {
            return PrintFormat;
        }

        /// <summary>
        /// Reads the PaperOrientation field, which is Portrait until
        /// SetPaperOrientationOptimization stores another value.
        /// </summary>
        public PaperOrientation GetPaperOrientationOptimization()
        {
            return PaperOrientation;
        }

        public PaperSize GetDrawingPaperSize()
        {
            return DrawingPaperSize;
        }

        /// <summary>
        /// Setters from here on store the argument as it is, with no validation and no effect on
        /// any other flag. The new value shows in the next getter or GetAllPrintSettings call.
        /// </summary>
        public void SetPrintCompanyLogo(bool printCompanyLogo)
        {
            PrintCompanyLogo = printCompanyLogo;
        }

        public void SetPrintTableOfContents(bool printTableOfContents)
        {
            PrintTableOfContents = printTableOfContents;
        }

        public void SetPrintEquilibriumCheck(bool printEquilibriumCheck)
        {
            PrintEquilibriumCheck = printEquilibriumCheck;
        }

        public void SetPrintElevations(bool printElevations)
        {
            PrintElevations = printElevations;
        }

        public void SetPrintMaximumElevations(bool printMaximumElevations)
        {
            PrintMaximumElevations = printMaximumElevations;
        }

        public void SetPrintSingleShells(bool value)
        {
            PrintSingleShells = value;
        }

        public void SetPrintSurfaceLoadPlanLoadCases(bool printSurfaceLoadPlan)
        {
            PrintSurfaceLoadPlansLoadCases = printSurfaceLoadPlan;
        }

        public void SetPrintSurfaceLoadPlanLoadCombinations(bool printSurfaceLoadPlan)
        {
            PrintSurfaceLoadPlansLoadCombinations = printSurfaceLoadPlan;
        }

        /// <summary>
        /// Clearing PrintFloorPlan alone does not make AnyPrintFloorPlan false while any floor plan
        /// mode or surface load plan flag is still true.
        /// </summary>
        public void SetPrintFloorPlan(bool printFloorPlan)
        {
            PrintFloorPlan = printFloorPlan;
        }

        /// <summary>
        /// Setting this mode leaves the other two modes as they were, so turning one on does not
        /// turn the others off; callers that want a single mode must clear the rest themselves.
        /// </summary>
        public void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage)
        {
            FloorPlanOneLoadCombinationPerPage = floorPlanOneLoadCombinationPerPage;
        }

        public void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne)
        {
            FloorPlanAllLoadCombinationsInOne = floorPlanAllLoadCombinationsInOne;
        }

        public void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType)
        {
            FloorPlanMaximumLoadCombinationType = floorPlanMaximumLoadCombinationType;
        }

        public void SetPrintUserInformation(bool printUserInformation)
        {
            PrintUserInformation = printUserInformation;
        }

        public void SetPrintToolTipsTip(bool printToolTipsTip)
        {
            PrintToolTipsTip = printToolTipsTip;
        }

        public void SetAddExcel(bool addExcel)
        {
            AddExcel = addExcel;
        }

        public void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage)
        {
            IsAllStoreysPrintedInSinglePage = isAllStoreysPrintedInSinglePage;
        }

        public void SetPrintCalculationChecks(bool printCalculationChecks)
        {
            PrintCalculationChecks = printCalculationChecks;
        }

        public void SetPrintBeams(bool printBeams)
        {
            PrintBeams = printBeams;
        }

        public void SetPrintColumns(bool printColumns)
        {
            PrintColumns = printColumns;
        }

        public void SetPrintFictitiousBars(bool printFictitiousBars)
        {
            PrintFictitiousBars = printFictitiousBars;
        }

        public void SetPrintTrusses(bool printTrusses)
        {
            PrintTrusses = printTrusses;
        }

        public void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations)
        {
            PrintBarsAllLoadCombinations = printBarsAllLoadCombinations;
        }

        public void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin)
        {
            PrintBarsAbsMaxMin = printBarsAbsMaxMin;
        }

        /// <summary>
        /// Any enum value is stored, including one outside the declared members, since no range
        /// check is made.
        /// </summary>
        public void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
        {
            FloorPlanLineLoadStyle = floorPlanLineLoadStyle;
        }

        /// <summary>
        /// Also copied from the snapshot by SetAllPrintSettings, so a later bulk load overwrites a
        /// value set here.
        /// </summary>
        public void SetPrintFormat(PrintFormat printFormat)
        {
            PrintFormat = printFormat;
        }

        /// <summary>
        /// Stores into the PaperOrientation field. The bulk copy does not take this field, so a
        /// value set here survives SetAllPrintSettings.
        /// </summary>
        public void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization)
        {
            PaperOrientation = paperOrientationOptimization;
        }

        /// <summary>
        /// SetAllPrintSettings also overwrites this value from its snapshot unless isSameFile is
        /// true.
        /// </summary>
        public void SetDrawingPaperSize(PaperSize paperSize)
        {
            DrawingPaperSize = paperSize;
        }

        /// <summary>
        /// Not part of the bulk copy, so a value set here survives SetAllPrintSettings.
        /// </summary>
        public void SetAssignLoadToStruXML(bool assignLoadToStruXML)
        {
            AssignLoadToStruXML = assignLoadToStruXML;
        }
    }
}
