/*
 * Adds storey floor plan pages to a PDF report, with one pass for each plan kind switched on in
 * the print settings. AddFloorPlansSetToPrint checks each setting, writes a progress message line
 * and calls FloorPlans with that kind. FloorPlans stores the kind in the shared type field, which
 * Get, AddStorey, GetShowStoreyObject and SetSection all switch on, so it must be set before they
 * run. For each storey, FloorPlans points the building selector at that storey's plane, skips
 * storeys with no shells or bars, opens a canvas and writes chapter headings the first time.
 * AddStorey then adds a storey section and draws the plan, either once or once per calculated load
 * combination.
 */
using System;
using System.Linq;
using FluentPDF.File;
using WelveTia.Print.Dialog;
using WelveTia.Print.Drawing;
using Common.Language.Architecture;
using Common.Language.Mechanics;
using Common.ExtensionMethods;
using Domain.Language.Printing;
using Domain.Services.LoadCombinations;
using Domain.Services.Plane;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

namespace WelveTia.Print.StoreyFloorPlan
{
    /// <summary>
    /// The fields type and isChapterPrinted carry state between the private methods, so the order
    /// in which they are called matters.
    /// </summary>
    public class PrintFloorPlans
    {
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        private readonly IPdfFloorPlans pdfFloorPlans;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPrintTimeEstimation printTimeEstimation;

        /// <summary>
        /// Set by FloorPlans at the start of each pass and read by every other private method; each
        /// switch on it throws ArgumentOutOfRangeException for values it does not list.
        /// </summary>
        private StoreyFloorPlanEnum type;
        /// <summary>
        /// Reset at the start of each run and set after the first storey that produces output in
        /// any pass, so the top FloorPlanChapter heading appears at most once per run.
        /// </summary>
        private bool isChapterPrinted;
        private readonly PdfCanvasStoreyPlane pdfCanvasStoreyPlane;

        public PrintFloorPlans(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IPrintTimeEstimation printTimeEstimation, PdfCanvasStoreyPlane pdfCanvasStoreyPlane, IPdfFloorPlans pdfFloorPlans)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfCanvasStoreyPlane = pdfCanvasStoreyPlane;
            this.pdfFloorPlans = pdfFloorPlans;
        }

        public void AddFloorPlansSetToPrint()
        {
            isChapterPrinted = false;
            // The general heading line is written to the progress message only when at least one
            // floor plan kind is enabled; each enabled pass below adds its own line.
            if (unitOfWork.PrintSettingsRepository.AnyPrintFloorPlan())
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(architectureLanguage.FloorPlans.UppercaseFirst());

            if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.PrintFloorPlans.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.FloorPlan);
            }

            // Surface load passes need both the setting and at least one surface load in the
            // repository; otherwise the pass is skipped with no message and no progress object.
            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases() && unitOfWork.SurfaceLoadRepository.Any())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() + " - " + mechanicsLanguage.LoadCases.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases);
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations() && unitOfWork.SurfaceLoadRepository.Any())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() + " - " + mechanicsLanguage.LoadCombinations.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations);
            }

            // This pass and the next write the same message text, so the log shows that line twice
            // when both are enabled.
            if (unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(mechanicsLanguage.LoadCombinations.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.AllLoadCombinationOnPage);
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(mechanicsLanguage.LoadCombinations.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.OneLoadCombinationOnPage);
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(printingLanguage.MaximumLoadCombinationType.UppercaseFirst());
                FloorPlans(StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage);
            }
        }

        private void FloorPlans(StoreyFloorPlanEnum floorPlanTypeEnum)
        {
            type = floorPlanTypeEnum;
            // Local to the pass, so SetSection runs once per pass, on the first storey that
            // produces output. If no storey qualifies, the pass adds no chapter heading and no
            // canvas.
            var control = false;
            // Must come after the assignment to type, because Get switches on it.
            var progressStartFinish = Get();

            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // Storeys with an empty Guid are skipped before any progress iteration starts for
                // them.
                if (storey.Guid == Guid.Empty) continue;

                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(storey.Name.UppercaseFirst());

                // An iteration is started for every storey with a non-empty Guid, including
                // storeys skipped later because they have no members or no surface loads.
                progressStartFinish.StartIteration();
                // Clearing first drops any load combination set by an earlier LoadCombinations
                // call. The location set here is what AddStorey and GetShowStoreyObject read
                // later.
                buildingSelector.Clear().Location.Set.StoreyHorizontalPlane(storey.Guid);

                if (buildingSelector.Shells().SelectAll().Any() || buildingSelector.Bars().SelectAll().Any())
                {
                    // For surface load passes, a storey whose plane carries no surface load is
                    // also skipped. This check comes before the canvas is added, so such a storey
                    // gets no page.
                    if ((floorPlanTypeEnum == StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases || floorPlanTypeEnum == StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations) &&
                        !unitOfWork.SurfaceLoadRepository.GetAllOnPlane(storey.GetStoreyPlane()).Any()) continue;

                    // A new canvas is added before any heading, so the chapter and storey headings
                    // for this storey land on it.
                    pdfBuilder.Add.Canvas().HereAt(0);

                    // Headings stack at decreasing offsets of 6, 5 and 3. For example, with the
                    // FloorPlan pass followed by the SurfaceLoadPlanLoadCases pass and storeys A
                    // and B qualifying in both: storey A in the first pass gets FloorPlanChapter,
                    // ConstructionPlanChapter and its own section; B gets only its section. In the
                    // second pass, the first qualifying storey gets
                    // SurfaceLoadPlanLoadCasesChapter but not FloorPlanChapter.
                    if (!isChapterPrinted) PrintChapterHeader();
                    if (!control) SetSection();

                    isChapterPrinted = true;
                    control = true;
                    AddStorey();
                }
            }
            // A blank message line separates this pass from the next.
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine();
            // Finish runs even when no storey produced output.
            progressStartFinish.Finish();
        }

        /// <summary>
        /// Maps the current type to the progress object of the matching print-time estimate.
        /// </summary>
        private IProgressStartFinish Get()
        {
            switch (type)
            {
                case StoreyFloorPlanEnum.FloorPlan:
                    return printTimeEstimation.FloorPlan();
                case StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                    return printTimeEstimation.FloorPlanOneLoadCombinationPerPage();
                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    return printTimeEstimation.FloorPlanAllLoadCombinationsInOne();
                case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    return printTimeEstimation.FloorPlanMaximumLoadCombinationType();
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    return printTimeEstimation.SurfaceLoadPlanLoadCases();
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                    return printTimeEstimation.SurfaceLoadPlanLoadCombinations();
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        private void AddStorey()
        {
            // When the selector reports no storey, a placeholder storey named "None" is used for
            // the heading.
            var storey = buildingSelector.Location.Get.Storey() ?? new Domain.Models.Dimension.Storey.Storey { Name = "None" };

            // The storey heading is a Section-level entry placed 3 units below the canvas
            // top-left.
            pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.Section).InsertionPoint().RelativeToCanvas()
                .Offset(0, 3)
                .RectanglePosition(FluentPDF.Enum.LocationRectangle.LeftTop)
                .Append(storey.Name)
                .ReferenceForThis($"{storey.Guid}{type}")
                .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                .Build();

            // The one-combination-per-page kind hands off to LoadCombinations, which creates one
            // page per combination. All other kinds draw once and create a single page.
            if (type == StoreyFloorPlanEnum.OneLoadCombinationOnPage) LoadCombinations();
            else
            {
                pdfCanvasStoreyPlane.Draw(type, GetShowStoreyObject());
                pdfFloorPlans.CreatePage();
            }
        }

        /// <summary>
        /// For each calculated combination: adds a SubSection heading with its NameId at offset
        /// 1.5, selects the combination on the building selector, draws and creates a page, then
        /// opens a fresh canvas for the next combination. With no combinations, the storey section
        /// is added but nothing is drawn and no page is created.
        /// </summary>
        private void LoadCombinations()
        {
            var loadCombGuids = loadCombinationService.GetAllCalculatedToPrint();

            foreach (var combination in loadCombGuids)
            {
                pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.SubSection).InsertionPoint().RelativeToCanvas()
                    .Offset(0, 1.5)
                    .RectanglePosition(FluentPDF.Enum.LocationRectangle.LeftTop)
                    .Append(combination.NameId())
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle)
                    .Build();

                // Only the load combination is set here; the storey location chosen in FloorPlans
                // stays in place, so the drawing shows this combination on the current storey.
                buildingSelector.Loads.Set.LoadCombination(combination.Guid);

                pdfCanvasStoreyPlane.Draw(type, GetShowStoreyObject());
                pdfFloorPlans.CreatePage();

                pdfBuilder.Add.Canvas().HereAt(0);
            }
        }

        /// <summary>
        /// Builds the drawing flags for the current type. FloorPlan is the only kind that computes
        /// StabilizingSystemIsolate, which is true when any shell FEM mark or bar on the selected
        /// storey is a stabilizing element. The surface load kinds leave out rebar anchorage,
        /// dimension lines and reactions. The three load combination kinds use the same flags, all
        /// including reactions.
        /// </summary>
        private ShowStoreyObjects GetShowStoreyObject()
        {
            switch (type)
            {
                case StoreyFloorPlanEnum.FloorPlan:
                    return new ShowStoreyObjects { ColumnsIsDrawn = true, BeamsIsDrawn = true,
                        RebarAnchorageIsDrawn = true, ShellsIsDrawn = true, DimensionLinesIsDrawn = true, GridLinesIsDrawn = true, 
                        StabilizingSystemIsolate = buildingSelector.Shells().GetFEMMarks().Any(x=>x.Element.IsStabilizingElement) ||
                                                   buildingSelector.Bars().SelectAll().Any(x=>x.Element.IsStabilizingElement), SpanDirectionsIsDrawn = true };

                case StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                    return new ShowStoreyObjects
                    {
                        ColumnsIsDrawn = true, BeamsIsDrawn = true, 
                        RebarAnchorageIsDrawn = true, ShellsIsDrawn = true, DimensionLinesIsDrawn = true, GridLinesIsDrawn = true, ReactionsIsDrawn = true
                    };
                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    return new ShowStoreyObjects
                    {
                        ColumnsIsDrawn = true, BeamsIsDrawn = true,
                        RebarAnchorageIsDrawn = true, ShellsIsDrawn = true, DimensionLinesIsDrawn = true, GridLinesIsDrawn = true, ReactionsIsDrawn = true
                    };
                case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    return new ShowStoreyObjects
                    {
                        ColumnsIsDrawn = true, BeamsIsDrawn = true,
                        RebarAnchorageIsDrawn = true, ShellsIsDrawn = true, DimensionLinesIsDrawn = true, GridLinesIsDrawn = true, ReactionsIsDrawn = true
                    };
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    return new ShowStoreyObjects
                    {
                        ColumnsIsDrawn = true, BeamsIsDrawn = true, 
                        ShellsIsDrawn = true, GridLinesIsDrawn = true, SurfaceLoadsLoadCasesIsDrawn = true, SpanDirectionsIsDrawn = true
                    };
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                    return new ShowStoreyObjects
                    {
                        ColumnsIsDrawn = true, BeamsIsDrawn = true,  
                        ShellsIsDrawn = true, GridLinesIsDrawn = true, SurfaceLoadsLoadCombinationsIsDrawn = true, SpanDirectionsIsDrawn = true
                    };
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Writes the Chapter-level heading for the current pass at offset 5, below the top-level
        /// header. Each kind has its own title and reference, except the two load combination
        /// kinds, which share the same title and the LoadCombinationFloorPlanChapter reference.
        /// </summary>
        private void SetSection()
        {
            var builder = pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.Chapter).InsertionPoint().RelativeToCanvas()
                .Offset(0, 5)
                .RectanglePosition(FluentPDF.Enum.LocationRectangle.LeftTop);

            switch (type)
            {
                case StoreyFloorPlanEnum.FloorPlan:
                    builder.Append(architectureLanguage.StructuralPlans.UppercaseFirst()).ReferenceForThis("ConstructionPlanChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                case StoreyFloorPlanEnum.OneLoadCombinationOnPage:
                    builder.Append(mechanicsLanguage.LoadCombinations.UppercaseFirst()).ReferenceForThis("LoadCombinationFloorPlanChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                    builder.Append(mechanicsLanguage.LoadCombinations.UppercaseFirst()).ReferenceForThis("LoadCombinationFloorPlanChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    builder.Append(printingLanguage.MaximumLoadCombinationType.UppercaseFirst()).ReferenceForThis("MaximumLoadCombinationFloorPlanChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases:
                    builder.Append(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() +" - "+mechanicsLanguage.LoadCases.UppercaseFirst()).ReferenceForThis("SurfaceLoadPlanLoadCasesChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                    builder.Append(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() +" - "+mechanicsLanguage.LoadCombinations.UppercaseFirst()).ReferenceForThis("SurfaceLoadPlanLoadCombinationsChapter")
                        .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Writes the top-level floor plan chapter at offset 6 with the fixed reference
        /// FloorPlanChapter. Unlike the other headings, it sets no vertical alignment.
        /// </summary>
        private void PrintChapterHeader()
        {
            pdfBuilder.ContinueCanvas().AddSection().SectionType(FluentPDF.Enum.SectionType.Chapter).InsertionPoint().RelativeToCanvas()
                .Offset(0, 6)
                .RectanglePosition(FluentPDF.Enum.LocationRectangle.LeftTop)
                .Append(architectureLanguage.FloorPlans.UppercaseFirst()).ReferenceForThis("FloorPlanChapter").Build();
        }
    }
}
