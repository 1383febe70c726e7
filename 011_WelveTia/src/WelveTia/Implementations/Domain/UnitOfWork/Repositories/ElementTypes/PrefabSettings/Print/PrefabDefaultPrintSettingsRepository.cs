/*
 * Reads and writes the print and 3D view preferences kept in the prefab settings database. The
 * constructor pulls the PrintSettings and EyeshotSettings objects out of the stored settings once.
 * Every getter reads from those cached objects, and every setter changes one field on them and
 * then calls Save to write the whole settings object back. Setters return early when the new value
 * equals the current one, so a repeated call causes no write. AnyPrintFloorPlan folds six of the
 * print flags into one answer: whether any floor-plan or surface-load plan output is wanted.
 */
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Eyeshot;
using Domain.File.IO;
using Domain.Models.Settings.Eyeshot;
using Domain.Models.Settings.Print;
using Domain.UnitOfWork.Repository.PrefabSettings.Print;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.PrefabSettings.Print
{
/// <summary>
/// Implements the repository interface over one settings store and holds no state besides the store
/// and the two cached sections.
/// </summary>
public class PrefabDefaultPrintSettingsRepository : IPrefabDefaultPrintSettingsRepositoryRepository
{
    /// <summary>
    /// Source of the settings at construction and target of every Save; the same store supplies
    /// both the print and the view sections.
    /// </summary>
    private readonly IDatabasePrefabSettings database;
    /// <summary>
    /// Print section cached at construction. All print getters and setters act on this one object,
    /// so a setter's change is seen by the matching getter at once.
    /// </summary>
    private readonly WelveTiaDefaultPrintSettings settings;
    /// <summary>
    /// View section cached alongside the print section; its getters and setters follow the same
    /// read-from-cache, write-through pattern.
    /// </summary>
    private readonly EyeshotSettings eyeshotSettings;

    /// <summary>
    /// The settings are read only here. From then on the getters never go back to the database, so
    /// the cached objects hold the values this instance reports.
    /// </summary>
    public PrefabDefaultPrintSettingsRepository(IDatabasePrefabSettings database)
    {
        this.database = database;
        settings = database.GetSettings().PrintSettings;
        eyeshotSettings = database.GetSettings().EyeshotSettings;
    }

    public bool GetAddExcel()
    {
        return settings.AddExcel;
    }

    public bool GetPrintToolTipsTip()
    {
        return settings.PrintToolTipsTip;
    }


    /// <summary>
    /// Reads the flag stored as PrintFloorPlanMaximumLoadCombinationType, one of the six flags
    /// AnyPrintFloorPlan checks.
    /// </summary>
    public bool GetFloorPlanMaximumLoadCombinationType()
    {
        return settings.PrintFloorPlanMaximumLoadCombinationType;
    }

    public bool GetPrintUserInformation()
    {
        return settings.PrintUserInformation;
    }

    public bool GetIsAllStoreysPrintedInSinglePage()
    {
        return settings.IsAllStoreysPrintedInSinglePage;
    }

    public bool GetPrintCalculationChecks()
    {
        return settings.PrintCalculationChecks;
    }

    public bool GetPrintBeams()
    {
        return settings.PrintBeams;
    }

    public bool GetPrintColumns()
    {
        return settings.PrintColumns;
    }

    public bool GetPrintFictitiousBars()
    {
        return settings.PrintFictitiousBars;
    }

    public bool GetPrintTrusses()
    {
        return settings.PrintTrusses;
    }

    public bool GetPrintBarsAllLoadCombinations()
    {
        return settings.PrintBarsAllLoadCombinations;
    }

    public bool GetPrintBarsAbsMaxMin()
    {
        return settings.PrintBarsAbsMaxMin;
    }

    /// <summary>
    /// Returns the stored style value unchanged. This is one of four print getters here that return
    /// a non-boolean setting; the others are format, orientation and paper size.
    /// </summary>
    public FloorPlanLineLoadStyle GetFloorPlanLineLoadStyle()
    {
        return settings.FloorPlanLineLoadStyle;
    }

    public bool GetPrintCompanyLogo()
    {
        return settings.PrintCompanyLogo;
    }

    public bool GetPrintTableOfContents()
    {
        return settings.PrintTableOfContents;
    }

    public bool GetPrintEquilibriumCheck()
    {
        return settings.PrintEquilibriumCheck;
    }

    public bool GetPrintElevations()
    {
        return settings.PrintElevations;
    }


    public bool GetPrintMaximumElevations()
    {
        return settings.PrintMaximumElevations;
    }


    public bool GetPrintSingleShells()
    {
        return settings.PrintSingleShells;
    }

    /// <summary>
    /// Maps to the plural field PrintSurfaceLoadPlansLoadCases, which AnyPrintFloorPlan also counts
    /// as floor-plan output.
    /// </summary>
    public bool GetPrintSurfaceLoadPlanLoadCases()
    {
        return settings.PrintSurfaceLoadPlansLoadCases;
    }

    /// <summary>
    /// Maps to PrintSurfaceLoadPlansLoadCombinations, the last flag AnyPrintFloorPlan checks.
    /// </summary>
    public bool GetPrintSurfaceLoadPlanLoadCombinations()
    {
        return settings.PrintSurfaceLoadPlansLoadCombinations;
    }


    /// <summary>
    /// Tests the six flags in order and returns true at the first one that is set; it falls through
    /// to false only when all six are off. Example: with only PrintSurfaceLoadPlansLoadCombinations
    /// on, the first five checks miss and the sixth returns true. The surface load plan flags count
    /// here alongside the floor-plan ones, while flags such as PrintBeams or PrintElevations have
    /// no effect on the answer.
    /// </summary>
    public bool AnyPrintFloorPlan()
    {
        if (settings.PrintFloorPlan)
        {
            return true;
        }

        if (settings.PrintFloorPlanLoadCombinationPerPage)
        {
            return true;
        }

        if (settings.PrintFloorPlanAllLoadCombinationsInOne)
        {
            return true;
        }

        if (settings.PrintFloorPlanMaximumLoadCombinationType)
        {
            return true;
        }

        if (settings.PrintSurfaceLoadPlansLoadCases)
        {
            return true;
        }

        if (settings.PrintSurfaceLoadPlansLoadCombinations)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Reports only the plain floor-plan flag. A false here does not mean no floor plan is printed,
    /// since AnyPrintFloorPlan also looks at five other flags.
    /// </summary>
    public bool GetPrintFloorPlan()
    {
        return settings.PrintFloorPlan;
    }

    /// <summary>
    /// Reads PrintFloorPlanLoadCombinationPerPage; the getter and setter names carry an extra word,
    /// One, that the stored field lacks.
    /// </summary>
    public bool GetFloorPlanOneLoadCombinationPerPage()
    {
        return settings.PrintFloorPlanLoadCombinationPerPage;
    }

    public bool GetFloorPlanAllLoadCombinationsInOne()
    {
        return settings.PrintFloorPlanAllLoadCombinationsInOne;
    }

    public PrintFormat GetPrintFormat()
    {
        return settings.PrintFormat;
    }

    public PaperOrientation GetPaperOrientationOptimization()
    {
        return settings.PaperOrientationOptimization;
    }

    public PaperSize GetDrawingPaperSize()
    {
        return settings.DrawingPaperSize;
    }

    /// <summary>
    /// Every setter in this class follows this shape: compare with the cached value, return without
    /// saving when equal, otherwise assign and call Save. Because Save writes the whole settings
    /// object, one changed flag rewrites all print and view settings.
    /// </summary>
    public void SetPrintCompanyLogo(bool printCompanyLogo)
    {
        if (settings.PrintCompanyLogo == printCompanyLogo)
        {
            return;
        }

        settings.PrintCompanyLogo = printCompanyLogo;
        Save();
    }

    public void SetPrintToolTipsTip(bool printToolTipsTip)
    {
        if (settings.PrintToolTipsTip == printToolTipsTip)
        {
            return;
        }

        settings.PrintToolTipsTip = printToolTipsTip;
        Save();
    }

    public void SetAddExcel(bool addExcel)
    {
        if (settings.AddExcel == addExcel)
        {
            return;
        }

        settings.AddExcel = addExcel;
        Save();
    }

    public void SetIsAllStoreysPrintedInSinglePage(bool isAllStoreysPrintedInSinglePage)
    {
        if (settings.IsAllStoreysPrintedInSinglePage == isAllStoreysPrintedInSinglePage)
        {
            return;
        }

        settings.IsAllStoreysPrintedInSinglePage = isAllStoreysPrintedInSinglePage;
        Save();
    }

    public void SetPrintCalculationChecks(bool printCalculationChecks)
    {
        if (settings.PrintCalculationChecks == printCalculationChecks)
        {
            return;
        }

        settings.PrintCalculationChecks = printCalculationChecks;
        Save();
    }

    public void SetPrintBeams(bool printBeams)
    {
        if (settings.PrintBeams == printBeams)
        {
            return;
        }

        settings.PrintBeams = printBeams;
        Save();
    }

    public void SetPrintColumns(bool printColumns)
    {
        if (settings.PrintColumns == printColumns)
        {
            return;
        }

        settings.PrintColumns = printColumns;
        Save();
    }


    public void SetPrintFictitiousBars(bool printFictitiousBars)
    {
        if (settings.PrintFictitiousBars == printFictitiousBars)
        {
            return;
        }

        settings.PrintFictitiousBars = printFictitiousBars;
        Save();
    }


    public void SetPrintTrusses(bool printTrusses)
    {
        if (settings.PrintTrusses == printTrusses)
        {
            return;
        }

        settings.PrintTrusses = printTrusses;
        Save();
    }

    public void SetPrintBarsAllLoadCombinations(bool printBarsAllLoadCombinations)
    {
        if (settings.PrintBarsAllLoadCombinations == printBarsAllLoadCombinations)
        {
            return;
        }

        settings.PrintBarsAllLoadCombinations = printBarsAllLoadCombinations;
        Save();
    }

    public void SetPrintBarsAbsMaxMin(bool printBarsAbsMaxMin)
    {
        if (settings.PrintBarsAbsMaxMin == printBarsAbsMaxMin)
        {
            return;
        }

        settings.PrintBarsAbsMaxMin = printBarsAbsMaxMin;
        Save();
    }

    /// <summary>
    /// The style is compared with ==, so setting the same style again skips the save just as the
    /// boolean setters do.
    /// </summary>
    public void SetFloorPlanLineLoadStyle(FloorPlanLineLoadStyle floorPlanLineLoadStyle)
    {
        if (settings.FloorPlanLineLoadStyle == floorPlanLineLoadStyle)
        {
            return;
        }

        settings.FloorPlanLineLoadStyle = floorPlanLineLoadStyle;
        Save();
    }

    public void SetPrintFormat(PrintFormat printFormat)
    {
        if (settings.PrintFormat == printFormat)
        {
            return;
        }

        settings.PrintFormat = printFormat;
        Save();
    }


    public void SetDrawingPaperSize(PaperSize paperSize)
    {
        if (settings.DrawingPaperSize == paperSize)
        {
            return;
        }

        settings.DrawingPaperSize = paperSize;
        Save();
    }

    public void SetPaperOrientationOptimization(PaperOrientation paperOrientationOptimization)
    {
        if (settings.PaperOrientationOptimization == paperOrientationOptimization)
        {
            return;
        }

        settings.PaperOrientationOptimization = paperOrientationOptimization;
        Save();
    }


    public void SetPrintTableOfContents(bool printTableOfContents)
    {
        if (settings.PrintTableOfContents == printTableOfContents)
        {
            return;
        }

        settings.PrintTableOfContents = printTableOfContents;
        Save();
    }

    public void SetPrintEquilibriumCheck(bool printEquilibriumCheck)
    {
        if (settings.PrintEquilibriumCheck == printEquilibriumCheck)
        {
            return;
        }

        settings.PrintEquilibriumCheck = printEquilibriumCheck;
        Save();
    }

    public void SetPrintElevations(bool printElevations)
    {
        if (settings.PrintElevations == printElevations)
        {
            return;
        }

        settings.PrintElevations = printElevations;
        Save();
    }

    public void SetPrintMaximumElevations(bool printMaximumElevations)
    {
        if (settings.PrintMaximumElevations == printMaximumElevations)
        {
            return;
        }

        settings.PrintMaximumElevations = printMaximumElevations;
        Save();
    }


    public void SetPrintSingleShells(bool value)
    {
        if (settings.PrintSingleShells == value)
        {
            return;
        }

        settings.PrintSingleShells = value;
        Save();
    }

    /// <summary>
    /// Writes the plural field PrintSurfaceLoadPlansLoadCases. Turning it on makes
    /// AnyPrintFloorPlan true even when every floor-plan flag is off.
    /// </summary>
    public void SetPrintSurfaceLoadPlanLoadCases(bool printSurfaceLoadPlan)
    {
        if (settings.PrintSurfaceLoadPlansLoadCases == printSurfaceLoadPlan)
        {
            return;
        }

        settings.PrintSurfaceLoadPlansLoadCases = printSurfaceLoadPlan;
        Save();
    }

    public void SetPrintSurfaceLoadPlanLoadCombinations(bool printSurfaceLoadPlan)
    {
        if (settings.PrintSurfaceLoadPlansLoadCombinations == printSurfaceLoadPlan)
        {
            return;
        }

        settings.PrintSurfaceLoadPlansLoadCombinations = printSurfaceLoadPlan;
        Save();
    }

    /// <summary>
    /// The six flags AnyPrintFloorPlan reads are independent. No setter here clears or sets any
    /// other flag, so several floor-plan modes can be on at once.
    /// </summary>
    public void SetPrintFloorPlan(bool printFloorPlan)
    {
        if (settings.PrintFloorPlan == printFloorPlan)
        {
            return;
        }

        settings.PrintFloorPlan = printFloorPlan;
        Save();
    }

    /// <summary>
    /// Stores into PrintFloorPlanLoadCombinationPerPage, the field that
    /// GetFloorPlanOneLoadCombinationPerPage reads.
    /// </summary>
    public void SetFloorPlanOneLoadCombinationPerPage(bool floorPlanOneLoadCombinationPerPage)
    {
        if (settings.PrintFloorPlanLoadCombinationPerPage == floorPlanOneLoadCombinationPerPage)
        {
            return;
        }

        settings.PrintFloorPlanLoadCombinationPerPage = floorPlanOneLoadCombinationPerPage;
        Save();
    }

    public void SetFloorPlanAllLoadCombinationsInOne(bool floorPlanAllLoadCombinationsInOne)
    {
        if (settings.PrintFloorPlanAllLoadCombinationsInOne == floorPlanAllLoadCombinationsInOne)
        {
            return;
        }

        settings.PrintFloorPlanAllLoadCombinationsInOne = floorPlanAllLoadCombinationsInOne;
        Save();
    }


    /// <summary>
    /// Shares its field with GetFloorPlanMaximumLoadCombinationType; changing it can flip the
    /// answer of AnyPrintFloorPlan.
    /// </summary>
    public void SetFloorPlanMaximumLoadCombinationType(bool floorPlanMaximumLoadCombinationType)
    {
        if (settings.PrintFloorPlanMaximumLoadCombinationType == floorPlanMaximumLoadCombinationType)
        {
            return;
        }

        settings.PrintFloorPlanMaximumLoadCombinationType = floorPlanMaximumLoadCombinationType;
        Save();
    }


    public void SetPrintUserInformation(bool printUserInformation)
    {
        if (settings.PrintUserInformation == printUserInformation)
        {
            return;
        }

        settings.PrintUserInformation = printUserInformation;
        Save();
    }

    /// <summary>
    /// Passes a fresh GetSettings result to database.Save rather than the cached sections. The
    /// setters therefore rely on GetSettings handing back the object whose PrintSettings and
    /// EyeshotSettings were cached in the constructor.
    /// </summary>
    private void Save()
    {
        database.Save(database.GetSettings());
    }

    /// <summary>
    /// View getters read the EyeshotSettings object cached at construction, not the database.
    /// </summary>
    public bool GetShowFloors()
    {
        return eyeshotSettings.ShowFloors;
    }

    public bool GetShowTags()
    {
        return eyeshotSettings.ShowTags;
    }

    public bool GetShowGridLines()
    {
        return eyeshotSettings.ShowGridLines;
    }

    public bool GetShowCoverThickness()
    {
        return eyeshotSettings.ShowCoverThickness;
    }

    public bool GetShowElementUtilization()
    {
        return eyeshotSettings.ShowElementUtilization;
    }

    /// <summary>
    /// Returns the stored int as it is; no range is applied on read or by SetOpacity.
    /// </summary>
    public int GetOpacity()
    {
        return eyeshotSettings.Opacity;
    }

    public bool GetAntiAliasing()
    {
        return eyeshotSettings.AntiAliasing;
    }

    /// <summary>
    /// View setters use the same compare-then-save shape as the print setters, and their Save also
    /// writes the print section.
    /// </summary>
    public void SetShowFloors(bool show)
    {
        if (eyeshotSettings.ShowFloors == show)
        {
            return;
        }

        eyeshotSettings.ShowFloors = show;
        Save();
    }

    public void SetShowTags(bool show)
    {
        if (eyeshotSettings.ShowTags == show)
        {
            return;
        }

        eyeshotSettings.ShowTags = show;
        Save();
    }

    public void SetShowGridLines(bool show)
    {
        if (eyeshotSettings.ShowGridLines == show)
        {
            return;
        }

        eyeshotSettings.ShowGridLines = show;
        Save();
    }

    public void SetShowCoverThickness(bool show)
    {
        if (eyeshotSettings.ShowCoverThickness == show)
        {
            return;
        }

        eyeshotSettings.ShowCoverThickness = show;
        Save();
    }

    public void SetShowElementUtilization(bool show)
    {
        if (eyeshotSettings.ShowElementUtilization == show)
        {
            return;
        }

        eyeshotSettings.ShowElementUtilization = show;
        Save();
    }

    /// <summary>
    /// Any int is accepted and stored as given; only an unchanged value skips the save.
    /// </summary>
    public void SetOpacity(int opacity)
    {
        if (eyeshotSettings.Opacity == opacity)
        {
            return;
        }

        eyeshotSettings.Opacity = opacity;
        Save();
    }

    /// <summary>
    /// Uses the same early return as the other setters, so switching to the current state causes no
    /// write.
    /// </summary>
    public void SetAntiAliasing(bool isOn)
    {
        if (eyeshotSettings.AntiAliasing == isOn)
        {
            return;
        }

        eyeshotSettings.AntiAliasing = isOn;

        Save();
    }
}
}
