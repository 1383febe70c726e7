/*
 * Builds the bar result chapters of a PDF report from the finite element results of beams,
 * columns, fictitious bars and trusses. CreateBarGraphs runs the four groups in a fixed order, and
 * print settings switch each group on or off. For beams, columns and fictitious bars, each printed
 * element gets one A3 landscape canvas page with a header, an information table, a load
 * combination combo box, and force and moment charts on PDF layers. Columns also get an isometric
 * view. Trusses get tables only. The fields progressDialogIterator and forces are shared mutable
 * state: the first is set before Print runs and the second is replaced for each bar, so the chart
 * methods only work inside Create's loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.Language.BuildingElements;
using Domain.Language.Printing;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Print.ProjectViewOn2DPlane;
using Domain.UnitOfWork;
using FluentPDF;
using FluentPDF.Canvas.Content.ComboBox;
using FluentPDF.Common;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using FluentPDF.File;
using FluentPDF.Layer;
using PREFAB.Print.Tables.Bars.TableOfContent;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Print.Dialog;
using WelveTia.Print.Tables.Loads;
using WelveTia.Print.Tables.Loads.PointLoads;
using PREFAB.Services.Bars;
using FluentPDF.Chart;
using FluentPDF.Chart.Interfaces;
using FluentPDF.Chart.Graph;
using FluentPDF.Chart.Layout;
using FluentPDF.Text.Sections;
using FluentPDF.Canvas.Content;
using PdfBarInformationTable = WelveTia.Print.Tables.Bars.PdfBarInformationTable;
namespace PREFAB.Print.Tables.Bars
{
    public class PdfBarResultCharts
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly BarResultsService barResultService;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfBarsTableOfContent pdfBarsTableOfContent;
        private readonly PdfTrussesAllLoadCombinationsTableOfContent pdfTrussesAllLoadCombinationsTableOfContent;
        private readonly PdfTrussesPeakInternalForcesTableOfContent pdfTrussesPeakInternalForcesTableOfContent;
        private readonly PdfTrussInformationTable pdfTrussInformationTable;

        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        private readonly ILoadCombinationService loadCombinationService;
        private readonly LoadCombinationLayerButtons loadCombinationLayerButtons;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IProjectViewOn2DPlane projectViewOn2DPlane;
        /// <summary>
        /// Assigned by CreateBeams, CreateColumns and CreateFictitiousBars just before they call
        /// Print; Create then calls StartIteration and Finish on it. CreateTrusses never assigns
        /// it, because trusses do not reach Create.
        /// </summary>
        private IProgressStartFinish progressDialogIterator;
        /// <summary>
        /// Cutting forces of the bar being drawn, keyed by load combination Guid. Create replaces
        /// it for each bar, and CreateLoadCombinationGraphs and AddGraphGroup read it, so those two
        /// methods must run after GetCuttingForces for the same bar.
        /// </summary>
        private Dictionary<Guid, IFEMResult> forces;
        private readonly IBarService barService;
        /// <summary>
        /// Passed as the axis NumberInterval for every chart's X axis.
        /// </summary>
        private const double XInterval = 0.01;
        private const double YInterval = 0.01;
        private const bool ShowPoints = false;
        private const bool ShowPeaksLeader = true;
        private const bool ShowPeakGraphs = true;
        private const bool MirrorYAxis = true;
        /// <summary>
        /// Grid colour of every chart's Y axis except the envelope moment chart, which uses
        /// LightGray instead.
        /// </summary>
        private const Color GridColor = Color.Cyan;

        public PdfBarResultCharts(IUnitOfWork unitOfWork, BarResultsService barResultService,
            IPrintTimeEstimation printTimeEstimation, IPdfBuilder pdfBuilder,
            PdfBarsTableOfContent pdfBarsTableOfContent,
            PdfTrussesAllLoadCombinationsTableOfContent pdfTrussesAllLoadCombinationsTableOfContent,
            PdfTrussesPeakInternalForcesTableOfContent pdfTrussesPeakInternalForcesTableOfContent,
            PdfTrussInformationTable pdfTrussInformationTable,
            ILoadCombinationService loadCombinationService, LoadCombinationLayerButtons loadCombinationLayerButtons,
            IElementJoinedMarkService elementJoinedMarkService, IProjectViewOn2DPlane projectViewOn2DPlane,
            IBarService barService)
        {
            this.unitOfWork = unitOfWork;
            this.barResultService = barResultService;
            this.printTimeEstimation = printTimeEstimation;
            this.pdfBuilder = pdfBuilder;
            this.pdfBarsTableOfContent = pdfBarsTableOfContent;
            this.pdfTrussesAllLoadCombinationsTableOfContent = pdfTrussesAllLoadCombinationsTableOfContent;
            this.pdfTrussesPeakInternalForcesTableOfContent = pdfTrussesPeakInternalForcesTableOfContent;
            this.pdfTrussInformationTable = pdfTrussInformationTable;
            this.loadCombinationService = loadCombinationService;
            this.loadCombinationLayerButtons = loadCombinationLayerButtons;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.projectViewOn2DPlane = projectViewOn2DPlane;
            this.barService = barService;
        }

        /// <summary>
        /// Runs the groups in this order, so chapters appear as beams, columns, fictitious bars,
        /// then trusses. Each Create* method exits early when its print setting is off.
        /// </summary>
        public void CreateBarGraphs()
        {
            CreateBeams();
            CreateColumns();
            CreateFictitiousBars();
            CreateTrusses();
        }

        private void CreateBeams()
        {
            // When beam printing is disabled, nothing is added, and the beam progress step is not
            // touched either.
            if (!unitOfWork.PrintSettingsRepository.GetPrintBeams())
                return;

            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Keeps only printed beam marks and sorts them by the height of their storey, then by
            // string identifier, then by identifier index. The storey is looked up in the
            // repository once per element while the sort keys are built.
            var bars = elementJoinedMarkService.GetBeamColumnElements()
                .Where(x => x.Mark.Type == ElementType.Beam)
                .Where(x => x.Element.IsElementPrinted)
                .Select(x => x.CastElementDefinition<IBarLocationMark>())
                .OrderBy(x => unitOfWork.StoreyRepository.Get(x.Element.Storey).Height)
                .ThenBy(x => x.GetStringIdentifier()).ThenBy(x => x.GetIdentifierIndex()).ToList();

            // With no beams to print, the beam progress step is finished at once, so the time
            // estimation does not wait on a step that would never run.
            if (!bars.Any())
            {
                printTimeEstimation.BeamGraphs().Finish();
                return;
            }

            // Writes a blank line and the group title into the progress dialog's message before
            // the per-bar names are appended by Create.
            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(printingLanguage.BarGraphs);
            progressDialogIterator = printTimeEstimation.BeamGraphs();

            // "BeamsChapter" becomes the reference name of the chapter section added in Print.
            Print(bars, loadCombinations, buildingElementsLanguage.Beams, "BeamsChapter");
        }

        private void CreateColumns()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintColumns())
                return;

            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // Same query as for beams, but filtered to column marks.
            var bars = elementJoinedMarkService.GetBeamColumnElements()
                .Where(x => x.Mark.Type == ElementType.Column)
                .Where(x => x.Element.IsElementPrinted)
                .Select(x => x.CastElementDefinition<IBarLocationMark>())
                .OrderBy(x => unitOfWork.StoreyRepository.Get(x.Element.Storey).Height)
                .ThenBy(x => x.GetStringIdentifier()).ThenBy(x => x.GetIdentifierIndex()).ToList();

            // Finishes the column progress step at once when there are no printed columns.
            if (!bars.Any())
            {
                printTimeEstimation.ColumnGraphs().Finish();
                return;
            }

            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(printingLanguage.ColumnGraphs);
            progressDialogIterator = printTimeEstimation.ColumnGraphs();

            // "ColumnsChapter" is the reference name given to this chapter's section.
            Print(bars, loadCombinations, buildingElementsLanguage.Columns, "ColumnsChapter");
        }

        private void CreateFictitiousBars()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
                return;

            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();
            // No mark type filter is applied here, because the source list holds fictitious bar
            // elements only.
            var bars = elementJoinedMarkService.GetFictitiousBarElements()
                .Where(x => x.Element.IsElementPrinted)
                .Select(x => x.CastElementDefinition<IBarLocationMark>())
                .OrderBy(x => unitOfWork.StoreyRepository.Get(x.Element.Storey).Height)
                .ThenBy(x => x.GetStringIdentifier()).ThenBy(x => x.GetIdentifierIndex()).ToList();

            // Finishes the fictitious bar progress step at once when nothing is printed.
            if (!bars.Any())
            {
                printTimeEstimation.FictitiousBarGraphs().Finish();
                return;
            }

            printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine().AppendLine(printingLanguage.FictitiousBarGraphs);
            progressDialogIterator = printTimeEstimation.FictitiousBarGraphs();

            Print(bars, loadCombinations, buildingElementsLanguage.FictitiousBars, "FictitiousBarsChapter");
        }

        private void CreateTrusses()
        {
            if (!unitOfWork.PrintSettingsRepository.GetPrintTrusses())
                return;

            // Trusses use their own element source. They are filtered to truss marks and sorted
            // like the other groups.
            var bars = elementJoinedMarkService.GetTrussElements()
                .Where(x => x.Mark.Type == ElementType.Truss)
                .Where(x => x.Element.IsElementPrinted)
                .Select(x => x.CastElementDefinition<IBarLocationMark>())
                .OrderBy(x => unitOfWork.StoreyRepository.Get(x.Element.Storey).Height)
                .ThenBy(x => x.GetStringIdentifier()).ThenBy(x => x.GetIdentifierIndex()).ToList();

            // An empty truss list returns without touching any progress step.
            if (!bars.Any())
                return;

            PrintTrusses(bars);
        }

        /// <summary>
        /// Adds one chapter for a single element group. It returns without output when the list is
        /// empty or when both result settings (all load combinations, and abs max/min) are off. The
        /// loadCombinations argument is not read here; Create fetches the list again.
        /// </summary>
        public void Print(List<IElementDefinition<IBarLocationMark>> bars, List<ILoadCombination> loadCombinations, string chapterName, string chapterReference)
        {
            if (!bars.Any() || (!unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() && !unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin()))
                return;

            // Starts a new A3 landscape page that holds only the chapter heading, which is
            // registered under chapterReference.
            pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape().Add.Section(FluentPDF.Enum.SectionType.Chapter)
                .Append(chapterName.UppercaseFirst()).ReferenceForThis(chapterReference).AddToDocumentHere();

            PdfBarsTableOfContentContext pdfBarsTableOfContentContext = new()
            {
                Bars = bars
            };

            pdfBarsTableOfContent.AddToDocumentHere(pdfBarsTableOfContentContext);

            // Sorts by the name part before the first '.', then by name length, then by name. For
            // example, "B.10", "B.2" and "A.1" come out as A.1, B.2, B.10, because equal prefixes
            // put shorter names first. A name without '.' is compared as a whole.
            var barsOrdered = bars.OrderBy(x => x.Element.Name.Split('.').First()).ThenBy(x => x.Element.Name.Length)
                .ThenBy(x => x.Element.Name).ToList();

            // Set before Create calls GetCuttingForces for each bar.
            barResultService.SetDivisions(25);

            // The list is known to be non-empty here. The type of the first bar decides which
            // progress step SetProgress uses, and callers pass lists of a single type.
            var elementType = bars.First().Mark.Type;
            Create(barsOrdered, elementType);
        }

        /// <summary>
        /// Prints the truss chapter as tables instead of charts. A chapter page with the truss
        /// information table comes first. Then, depending on the settings, a peak forces section
        /// and an all-load-combinations section follow, each on its own page and in that order.
        /// </summary>
        private void PrintTrusses(List<IElementDefinition<IBarLocationMark>> bars)
        {
            // Uses the same guard as Print, so the chapter is skipped when neither result setting
            // is enabled.
            if (!bars.Any() || (!unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations() && !unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin()))
                return;

            // One context with the full truss list is shared by all three tables added below.
            PdfBarsTableOfContentContext pdfBarsTableOfContentContext = new()
            {
                Bars = bars
            };

            pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape().Add.Section(FluentPDF.Enum.SectionType.Chapter)
                .Append(buildingElementsLanguage.Trusses.UppercaseFirst()).ReferenceForThis("TrussesChapter").AddToDocumentHere();

            pdfTrussInformationTable.AddToDocumentHere(pdfBarsTableOfContentContext);

            if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
            {
                pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape().Add.Section(FluentPDF.Enum.SectionType.Section)
                    .Append(printingLanguage.GoverningMemberForces.UppercaseFirst()).ReferenceForThis("TrussesPeakInternalForcesSection").AddToDocumentHere();

                pdfTrussesPeakInternalForcesTableOfContent.AddToDocumentHere(pdfBarsTableOfContentContext);
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations())
            {
                pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape().Add.Section(FluentPDF.Enum.SectionType.Section)
                    .Append(printingLanguage.MemberForcesByLoadCombination.UppercaseFirst()).ReferenceForThis("TrussesLoadCombinationsSection").AddToDocumentHere();

                pdfTrussesAllLoadCombinationsTableOfContent.AddToDocumentHere(pdfBarsTableOfContentContext);
            }
        }

        private void Create(List<IElementDefinition<IBarLocationMark>> barsOrdered, ElementType elementType)
        {
            // The calculated load combinations are fetched once and used for every bar's layers
            // and charts.
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();

            foreach (var bar in barsOrdered)
            {
                // Selects the progress step for this element type, then marks one more iteration
                // started for the bar about to be drawn.
                SetProgress(elementType);
                progressDialogIterator.StartIteration();
                // Replaces the shared forces field for this bar. The chart methods called further
                // down read it.
                forces = barResultService.GetCuttingForces(bar.Element.Guid);
                printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine(bar.Element.Name);

                // Must equal the layer name used in CreateMaxMinAbsGraphs, because the combo box
                // switches layers by name.
                const string maxLayerName = "max";
                // Each bar gets its own A3 landscape page holding a canvas. All later
                // ContinueCanvas calls add to it until the Build at the end of the loop.
                pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape().Add.Canvas()
                    .HereAt(0);

                // Must run before the combo box is added, because the combo box is positioned
                // relative to the "barHeader" build reference that this call sets.
                BarHeader(bar);

                PdfBarInformationTable pdfBarInformationTable = new(unitOfWork, pdfBuilder, bar);
                pdfBarInformationTable.Print();

                // layerNames holds every layer on the page. loadCombinationButtonLayerNames holds
                // only the non-combination layer ("max"), or nothing when envelopes are disabled.
                List<string> layerNames = new List<string>();
                List<string> loadCombinationButtonLayerNames = new List<string>();

                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    layerNames.Add(maxLayerName);
                    loadCombinationButtonLayerNames.Add(maxLayerName);
                }

                // A layer is created for each combination, named by its Guid, even when only
                // envelopes are printed.
                layerNames.AddRange(loadCombinations.Select(x => x.Guid.ToString()));

                var firstLayer = true;

                // Every layer is hidden from the layer panel, and all but the first are also
                // hidden in view. So the "max" layer shows first when envelopes are enabled;
                // otherwise the first combination's layer shows.
                foreach (var layerName in layerNames)
                {
                    var layer = pdfBuilder.ContinueCanvas().Layer.Name(layerName).HideInLayers();

                    if (!firstLayer)
                        layer.HideInView();
                    else
                        firstLayer = false;

                    layer.Build();
                }

                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations())
                {
                    // The dropdown sits 100 units to the right of the bar header and is excluded
                    // from global scaling, so its 100-unit width stays fixed.
                    var comboBox = pdfBuilder.ContinueCanvas().AddComboBox().InsertionPoint().RelativeToBuildReference("barHeader").Offset(100, 0)
                        .RectanglePosition(LocationRectangle.LeftTop)
                        .DropDown()
                        .Header(mechanicsLanguage.LoadCombinations.UppercaseFirst()).VerticalAlignment(VerticalAlignment.Top).MinimumNumberVisibleDropDownOption(5)
                        .MaxNumberVisibleDropDownOption(20).HorizontalAlignment(HorizontalAlignment.Left)
                        .Width(100).Scaling.ExcludeFromGlobalScaling();

                    if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                    {

                        // The "all load combinations" option runs a script that clears the Excel
                        // export. It then switches the "max" layer on and every combination Guid
                        // layer off; the Except call leaves exactly those Guids.
                        comboBox.AddOption(printingLanguage.AllLoadCombinations.UppercaseFirst()).Action.JavaScript()
                            .ClearExcel().Build().Action.SetOcgState()
                            .AddOnLayers(maxLayerName)
                            .AddOffLayers(layerNames.Except(loadCombinationButtonLayerNames).ToList()).Build().Build();
                    }

                    // Adds the options for the individual combinations, passing the
                    // non-combination layer names alongside the combo box.
                    loadCombinationLayerButtons.AddLoadCombinationsToComboBox(comboBox, loadCombinationButtonLayerNames);
                    comboBox.Build();

                    // Per-combination charts are drawn only in this branch, and they must come
                    // before CreateMaxMinAbsGraphs because they can append an extra point to the
                    // shared forces lists.
                    foreach (var loadCombination in loadCombinations)
                    {
                        CreateLoadCombinationGraphs(loadCombination);
                    }
                }

                if (unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin())
                {
                    CreateMaxMinAbsGraphs();
                }

                // Does nothing unless the bar is a column.
                Create3DView(bar);

                // Closes the canvas for this bar's page, after which the next bar starts a new
                // page.
                pdfBuilder.ContinueCanvas().Build();
            }

            // Re-selects the progress step for the group before finishing it, once all bars are
            // drawn.
            SetProgress(elementType);
            progressDialogIterator.Finish();
        }

        /// <summary>
        /// Calls the time estimation accessor matching the element type and discards its result.
        /// Truss does nothing, and any other type throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetProgress(ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.Beam:
                    printTimeEstimation.BeamGraphs();
                    break;
                case ElementType.Column:
                    printTimeEstimation.ColumnGraphs();
                    break;
                case ElementType.FictitiousBar:
                    printTimeEstimation.FictitiousBarGraphs();
                    break;
                case ElementType.Truss:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }

        private void CreateLoadCombinationGraphs(ILoadCombination loadCombination)
        {
            // This local shadows the field and holds only this combination's results. A
            // combination missing from the dictionary throws KeyNotFoundException.
            var forces = this.forces[loadCombination.Guid];

            // Last throws when the combination has no line results.
            var lineResultEnd = forces.LineResults.Last();

            // If the last result is not zero at 3 decimal precision, a result is appended 1e-6
            // past the end that has only Placement set. For example, an end at 5.0 gets an extra
            // point at 5.000001. This changes the shared list, so later envelope charts see one
            // more entry for this combination.
            if (!lineResultEnd.IsZero(3))
            {
                forces.LineResults.Add(new LineResult()
                {
                    Placement = lineResultEnd.Placement + Math.Pow(10, -6)
                });
            }

            var loadCombinationGuid = loadCombination.Guid;

            // Force chart with normal force and two shear components: 100 by 40 units, offset
            // (110, -10) from the "BarTable" reference, on this combination's layer, with the Y
            // axis mirrored.
            pdfBuilder.ContinueCanvas().AddChart().InsertionPoint().RelativeToBuildReference("BarTable").Offset(110, -10)
                .RectanglePosition(LocationRectangle.LeftTop).Width(100).Height(40)
                .AddToLayer(loadCombinationGuid.ToString()).AddExcelExport()
                .PopupToLeft().AddBookmarkLocation().RightTopCorner()
                .VerticalAlignment(VerticalAlignment.Top)
                .Axis().X().NumberInterval(XInterval).GridColor(FluentPDF.Enum.Color.Cyan)
                .ShowGrid(true).Label(geometryLanguage.Length.UppercaseFirst() + " [m]")
                .Build().Build().Axis().Y().Mirror(true).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label(mechanicsLanguage.Load.UppercaseFirst() + " [kN]").Build().Build().Legend().IsVisible(true).Location()
                .OutsideGraphBoundary(LocationRectangle.RightBottom)
                .Build()
                .AddPointGraph().AddPointSeries(forces.LineResults.Select(x => new PdfPoint(x.Placement, x.Force.X)))
                .ShowPoints(ShowPoints).Label(mechanicsLanguage.NormalForce.UppercaseFirst()).Build().Color(Color.Red)
                .ShowPeaksLeader(true).UseGraphColor(true).Build()
                .AddPointGraph().AddPointSeries(forces.LineResults.Select(x => new PdfPoint(x.Placement, x.Force.Y)))
                .ShowPoints(ShowPoints).Label(mechanicsLanguage.ShearLoad.UppercaseFirst() + " Y").Build().Color(Color.Orange)
                .ShowPeaksLeader(true).UseGraphColor(true).Build().AddPointGraph().AddPointSeries(forces.LineResults
                    .Select(x => new PdfPoint(x.Placement, x.Force.Z))).ShowPoints(ShowPoints).Label(mechanicsLanguage.ShearLoad.UppercaseFirst() + " Z").Build().Color(Color.Pink)
                .ShowPeaksLeader(true).UseGraphColor(true).Build();

            // Moment chart with torsion and two bending moments, placed 60 units below the force
            // chart and drawn on the same combination layer.
            pdfBuilder.ContinueCanvas().AddChart().InsertionPoint().RelativeToBuildReference("BarTable").Offset(110, -70)
                .RectanglePosition(LocationRectangle.LeftTop).Width(100).Height(40)
                .AddToLayer(loadCombinationGuid.ToString()).AddExcelExport()
                .PopupToLeft().AddBookmarkLocation().RightTopCorner()
                .VerticalAlignment(VerticalAlignment.Top)
                .Axis().X().NumberInterval(XInterval).GridColor(FluentPDF.Enum.Color.Cyan).ShowGrid(true).Label(geometryLanguage.Length.UppercaseFirst() + " [m]")
                .Build().Build().Axis().Y().Mirror(true).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label(mechanicsLanguage.Moment.UppercaseFirst() + " [kNm]")
                .Build().Build().Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightBottom)
                .Build()
                .AddPointGraph().AddPointSeries(forces.LineResults
                    .Select(x => new PdfPoint(x.Placement, x.Moment.X))).ShowPoints(ShowPoints).Label(mechanicsLanguage.Torsion.UppercaseFirst() ?? "").Build().Color(Color.Red)
                .ShowPeaksLeader(true).UseGraphColor(true).Build()
                .AddPointGraph().AddPointSeries(forces.LineResults
                    .Select(x => new PdfPoint(x.Placement, x.Moment.Y))).ShowPoints(ShowPoints).Label(mechanicsLanguage.Moment.UppercaseFirst() + " Y")
                .Build().Color(Color.Orange)
                .ShowPeaksLeader(true).UseGraphColor(true).Build().AddPointGraph()
                .AddPointSeries(forces.LineResults
                    .Select(x => new PdfPoint(x.Placement, x.Moment.Z))).ShowPoints(ShowPoints).Label(mechanicsLanguage.Moment.UppercaseFirst() + " Z").Build().Color(Color.Pink)
                .ShowPeaksLeader(true).UseGraphColor(true).Build();
        }

        /// <summary>
        /// Projects an isometric view of a column together with the beams and columns touching it,
        /// clipped to a box around it. Other element types return without drawing.
        /// </summary>
        private void Create3DView(IElementDefinition<IBarLocationMark> elementDefinition)
        {
            if (elementDefinition.Mark.Type != ElementType.Column)
                return;

            // Bars

            List<IElementDefinition<IBarMark>> bars = GetBarsActingOnElement(elementDefinition).ToList();

            // Bounding Box

            BoundingBox3D boundingBox = GetSurroundingBoundingBox(elementDefinition);

            projectViewOn2DPlane.ProjectOn2DPlane(ViewType2D.Isometric, elementDefinition.CastElementDefinition<IBarMark>(), bars, boundingBox);
        }

        private BoundingBox3D GetSurroundingBoundingBox(IElementDefinition<IBarLocationMark> elementDefinition)
        {
            // The column case uses half of this vector, 1.5 in each direction.
            Point3D boundingBoxPointsIncrease = new Point3D(3, 3, 3);
            Point3D boundingBoxMinimumPoint;
            Point3D boundingBoxMaximumPoint;

            if (elementDefinition.Mark.Type == ElementType.Column)
            {
                // For a column, the box is a 3-unit cube centred on the maximum corner of the
                // column's own bounding box. For example, a maximum corner at (2, 4, 3) gives
                // (0.5, 2.5, 1.5) to (3.5, 5.5, 4.5). The points are deep-copied before Subtract,
                // Add and Scale are called.
                var column = elementDefinition.GetBoundingBox3D().MaximumPoint;

                return new BoundingBox3D(column.DeepCopy().Subtract(boundingBoxPointsIncrease.DeepCopy().Scale(0.5)),
                    column.DeepCopy().Add(boundingBoxPointsIncrease.DeepCopy().Scale(0.5)));
            }

            // For other types, the matching beam or column is found by Guid and its bar bounding
            // box is grown by 0.5 in every direction. First throws if no beam or column has that
            // Guid. Create3DView only calls this method for columns.
            BoundingBox3D boundingBox =
                barService.GetBarBoundingBox3D(
                    elementJoinedMarkService.GetBeamColumnElements()
                        .First(x => x.Element.Guid.Equals(elementDefinition.Element.Guid)));

            boundingBoxMinimumPoint = boundingBox.MinimumPoint.Subtract(0.5, 0.5, 0.5);
            boundingBoxMaximumPoint = boundingBox.MaximumPoint.Add(0.5, 0.5, 0.5);

            return new BoundingBox3D(boundingBoxMinimumPoint, boundingBoxMaximumPoint);
        }

        private IEnumerable<IElementDefinition<IBarMark>> GetBarsActingOnElement(IElementDefinition<IBarLocationMark> elementDefinition)
        {
            var barLine = (elementDefinition).GetBarLineSegment3D();
            var boundingBox = elementDefinition.GetBoundingBox3D();

            // Collects every beam or column whose element intersects this bar's line, or whose
            // start or end point lies on this bar's segment within the default tolerance. The
            // element itself also matches.
            var bars = elementJoinedMarkService.GetBeamColumnElements().ToList().Where(x =>
                x.IsIntersectingElement(barLine) || elementDefinition.GetBarLineSegment3D()
                    .IsOnSegment(x.GetBarLineSegment3D().Point1).ToleranceDefault() || elementDefinition
                    .GetBarLineSegment3D().IsOnSegment(x.GetBarLineSegment3D().Point2).ToleranceDefault()).ToList();

            if (elementDefinition.Mark.Type == ElementType.Column)
            {
                // For a column, drops bars whose line passes through the minimum corner of the
                // column's bounding box, but always keeps the column itself.
                return bars.Where(x => !x.GetBarLineSegment3D().IsOnSegment(boundingBox.MinimumPoint).ToleranceDefault() ||
                                       x.Element.Guid == elementDefinition.Element.Guid);
            }

            return bars;
        }

        private void CreateMaxMinAbsGraphs()
        {
            // Must match maxLayerName in Create, so these charts sit on the layer that the "all
            // load combinations" option shows.
            var loadCombinationGuid = "max";

            // Force envelope chart with the same position and size as the per-combination force
            // chart. Only one of them is visible at a time, because each sits on its own layer.
            var maxMinGroup = pdfBuilder.ContinueCanvas().AddChart().InsertionPoint().RelativeToBuildReference("BarTable").Offset(110, -10)
                .RectanglePosition(LocationRectangle.LeftTop).Width(100).Height(40)
                .AddToLayer(loadCombinationGuid).AddExcelExport()
                .PopupToLeft().AddBookmarkLocation().RightTopCorner()
                .VerticalAlignment(VerticalAlignment.Top)
                .Axis().X().NumberInterval(XInterval).GridColor(FluentPDF.Enum.Color.Cyan)
                .ShowGrid(true).Label(geometryLanguage.Length.UppercaseFirst() + " [m]")
                .Build().Build().Axis().Y().Mirror(true).ShowGrid(true).NumberInterval(YInterval).GridColor(GridColor).Label(mechanicsLanguage.Load
                    .UppercaseFirst() + " [kN]").Build().Build().Legend().IsVisible(true).Location()
                .OutsideGraphBoundary(LocationRectangle.RightBottom)
                .Build()
                .AddMaxMinGraph().AddGraphGroup();

            // Each call fills the group opened before it and returns the chart builder, from which
            // the next group is opened. The last group's result is not chained further.
            maxMinGroup = AddGraphGroup(maxMinGroup, ForceType.ForceX, mechanicsLanguage.NormalForce.UppercaseFirst(), Color.Red).AddMaxMinGraph().AddGraphGroup();

            maxMinGroup = AddGraphGroup(maxMinGroup, ForceType.ForceY, mechanicsLanguage.ShearLoad.UppercaseFirst() + " Y", Color.Orange).AddMaxMinGraph().AddGraphGroup();

            AddGraphGroup(maxMinGroup, ForceType.ForceZ, mechanicsLanguage.ShearLoad.UppercaseFirst() + " Z", Color.Pink);

            // Moment envelope chart, 60 units below the force envelope. Unlike the other charts,
            // it sets no X grid colour and uses LightGray for the Y grid.
            maxMinGroup = pdfBuilder.ContinueCanvas().AddChart().InsertionPoint().RelativeToBuildReference("BarTable").Offset(110, -70)
                .RectanglePosition(LocationRectangle.LeftTop).Width(100).Height(40)
                .AddToLayer(loadCombinationGuid).AddExcelExport().PopupToLeft().AddBookmarkLocation().RightTopCorner()
                .VerticalAlignment(VerticalAlignment.Top)
                .Axis().X().NumberInterval(XInterval).ShowGrid(true).Label(geometryLanguage.Length.UppercaseFirst() + " [m]")
                .Build().Build().Axis().Y().Mirror(true).ShowGrid(true).NumberInterval(YInterval).GridColor(Color.LightGray).Label(mechanicsLanguage.Moment
                    .UppercaseFirst() + " [kNm]")
                .Build().Build().Legend().IsVisible(true).Location().OutsideGraphBoundary(LocationRectangle.RightBottom)
                .Build()
                .AddMaxMinGraph().AddGraphGroup();

            maxMinGroup = AddGraphGroup(maxMinGroup, ForceType.MomentX, mechanicsLanguage.Torsion.UppercaseFirst(), Color.Red).AddMaxMinGraph().AddGraphGroup();

            maxMinGroup = AddGraphGroup(maxMinGroup, ForceType.MomentY, mechanicsLanguage.Moment.UppercaseFirst() + " Y", Color.Orange).AddMaxMinGraph().AddGraphGroup();

            AddGraphGroup(maxMinGroup, ForceType.MomentZ, mechanicsLanguage.Moment.UppercaseFirst() + " Z", Color.Pink);
        }

        /// <summary>
        /// Adds one point series per calculated combination to a max/min group, then styles and
        /// labels the group. GetForceValue picks the plotted component by forceType, and placements
        /// are rounded to 3 decimals.
        /// </summary>
        private IUserChartBuilder AddGraphGroup(IMaxMinGroupBuilder<IPointSeriesBuilder> maxMinGroupBuilder,
            ForceType forceType, string text, FluentPDF.Enum.Color graphColor)
        {
            IPointSeriesBuilder? pointSeriesBuilder = null;

            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();

            // Min throws InvalidOperationException when no combination is calculated, so an empty
            // list never reaches the null pointSeriesBuilder.
            var minimumCount = loadCombinations.Min(x => forces[x.Guid].LineResults.Count);
            // Series lengths can differ, for example when CreateLoadCombinationGraphs appended an
            // end point. The check covers every entry of forces, not only the printed
            // combinations.
            if (forces.Any(x => minimumCount < x.Value.LineResults.Count))
            {
                // When lengths differ, the placements of the first shortest combination become the
                // reference. Each series keeps only the points whose placement lies within 1e-6 of
                // one of those placements, so every series shares the same x positions.
                var loadCombination = loadCombinations.First(x => forces[x.Guid].LineResults.Count == minimumCount);
                var placements = forces[loadCombination.Guid].LineResults.Select(x => x.Placement);

                foreach (var loadCombinationFrom in loadCombinations)
                {
                    var points =
                        forces[loadCombinationFrom.Guid].LineResults.Where(x =>
                            placements.Any(placement => Math.Abs(placement - x.Placement) < Math.Pow(10, -6))).Select(x => new PdfPoint(x.Placement.Round(3), x.GetForceValue(forceType))).ToList();

                    pointSeriesBuilder = maxMinGroupBuilder.AddPointSeries(points);
                }
            }
            else
            {
                // With equal lengths, each combination's results are plotted unchanged apart from
                // rounding.
                foreach (var loadCombinationFrom in loadCombinations)
                {
                    var points = forces[loadCombinationFrom.Guid].LineResults.Select(x => new PdfPoint(x.Placement.Round(3), x.GetForceValue(forceType))).ToList();
                    pointSeriesBuilder = maxMinGroupBuilder.AddPointSeries(points);
                }
            }

            // Styling is chained from the last series builder added. The two trailing Build calls
            // close the group and the max/min graph, returning the chart builder.
            return pointSeriesBuilder.Build().ShowPoints(ShowPoints).Color(graphColor).ShowPeaksLeader(true).UseGraphColor(true).Label(text).Build().Build();
        }

        /// <summary>
        /// Writes the page heading, made of the element type word and the element name, at the
        /// canvas origin. The heading is registered under the element Guid and sets the "barHeader"
        /// build reference that the combo box uses.
        /// </summary>
        private void BarHeader(IElementDefinition<IBarLocationMark> elementDefinition)
        {
            // Types other than the four handled below leave this empty, so the heading text then
            // starts with a space.
            string heading = "";

            if (elementDefinition.Mark.Type == ElementType.Beam)
            {
                heading = buildingElementsLanguage.Beam.UppercaseFirst();
            }
            else if(elementDefinition.Mark.Type == ElementType.Column)
            {
                heading = buildingElementsLanguage.Column.UppercaseFirst();
            }
            else if(elementDefinition.Mark.Type == ElementType.FictitiousBar)
            {
                heading = buildingElementsLanguage.FictitiousBar.UppercaseFirst();
            }
            else if(elementDefinition.Mark.Type == ElementType.Truss)
            {
                heading = buildingElementsLanguage.Truss.UppercaseFirst();
            }

            pdfBuilder.ContinueCanvas().AddSection().SectionType(SectionType.Section).InsertionPoint(0, 0).Append(heading + " " + elementDefinition.Element.Name)
                .ReferenceForThis(elementDefinition.Element.Guid.ToString()).SetBuildReference("barHeader").Build();
        }
    }
}
