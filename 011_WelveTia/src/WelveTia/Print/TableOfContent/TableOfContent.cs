/*
 * Builds the clickable table of contents and summary at the front of a PDF report, using print
 * settings and the current building model. Build adds one numbered entry per chapter or sub-entry
 * that will be printed, and each entry links to a reference string naming its target. Header and
 * Section share the headerIndex and sectionIndex counters, so the order of calls in Build fixes
 * the numbers shown. For each elevation plane, CreateInformationHeader moves the shared building
 * selector to that plane and writes a row with shell and bar counts, tooltips and a capacity icon.
 * Other helpers add up in-plane load resultants and element self-weights from the same selector
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.ActionsOnStructures;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.EquilibriumPdf;
using Domain.Language.Instruction;
using Domain.Language.Printing;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Material;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using PaperSize = FluentPDF.Enum.PaperSize;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using FluentPDF.Text;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.Style;
using iText.Layout.Element;
using Math = System.Math;
using WelveTia.Print.Dialog;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Summary.Text;
using WelveTia.Print.StoreyFloorPlan;
using PREFAB.Services.GridLine;

namespace WelveTia.Print.TableOfContent
{
    /// <summary>
    /// Holds the numbering counters and the selector state across calls, so one instance is meant
    /// to run Build once per document; a second Build would carry on counting from the last header
    /// number.
    /// </summary>
    public class TableOfContent
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPrintTimeEstimation printTimeEstimation;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IMaterialService materialService;
        private readonly GridLineService gridLineService;
        private readonly IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager;
        private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
        private readonly PdfShellUtilization pdfShellUtilization;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfIcons pdfIcons;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Language objects supply the localized chapter and label texts; each is created here
        /// rather than injected.
        /// </summary>
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly InstructionLanguage instructionLanguage = new InstructionLanguage();
        private readonly EquilibriumPdfLanguage equilibriumPdfLanguage = new EquilibriumPdfLanguage();
        private readonly ActionsOnStructuresLanguage actionsOnStructuresLanguage = new ActionsOnStructuresLanguage();
        private readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        /// <summary>
        /// Result of the last SetUtilizationIcon call; it is reset to true at the start of every
        /// call.
        /// </summary>
        private bool sufficientCapacityPlane;
        /// <summary>
        /// Chapter number of the most recent Header; starts at 0, so the first chapter is numbered
        /// 1.
        /// </summary>
        private int headerIndex;
        /// <summary>
        /// Sub-entry number within the current chapter; Header resets it and both Section and
        /// CreateInformationHeader increment it, so elevation planes continue the numbering after
        /// the edge-connection entry.
        /// </summary>
        private int sectionIndex;
        private double indentLevel2 = 10;

        /// <summary>
        /// Only stores the collaborators; no work is done until Build is called.
        /// </summary>
        public TableOfContent(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService,
            IPrintTimeEstimation printTimeEstimation, IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IMaterialService materialService,
            IDesignEdgeConnectionCapacityUtilizationManager designEdgeConnectionCapacityUtilizationManager, IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager,
            PdfShellUtilization pdfShellUtilization, PdfCanvasElevation pdfCanvasElevation, PdfIcons pdfIcons, IElementJoinedMarkService elementJoinedMarkService, GridLineService gridLineService)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.printTimeEstimation = printTimeEstimation;
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.materialService = materialService;
            this.designEdgeConnectionCapacityUtilizationManager = designEdgeConnectionCapacityUtilizationManager;
            this.anchorageCapacityUtilizationManager = anchorageCapacityUtilizationManager;
            this.pdfShellUtilization = pdfShellUtilization;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfIcons = pdfIcons;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.gridLineService = gridLineService;
        }

        public void Build(List<Plane> planes)
        {
            // The new page and the icon images are added before the settings check, so they are
            // present even when no table of contents is printed.
            pdfBuilder.Add.Page().NewPage();

            pdfIcons.AddIconAsImagesToPdf();

            // Returns early when the table of contents is switched off, so the time-estimation
            // iteration below is neither started nor finished.
            if (!unitOfWork.PrintSettingsRepository.GetPrintTableOfContents()) return;

            // Starts timing here and finishes at the end of Build, after every entry has been
            // written to the document.
            printTimeEstimation.TableOfContent().StartIteration();

            // The chapter title has its number removed, so the contents page does not count as
            // chapter 1 of its own numbering.
            pdfBuilder.Add
                .Section(SectionType.Chapter)
                .Append(defaultLanguage.TableOfContents.UppercaseFirst() + " / " + defaultLanguage.Summary.UppercaseFirst())
                .RemoveSectionNumber()
                .AddToDocumentHere();


            // Two-column layout table of widths 5 and 170; it is added to the document only after
            // all entries, which Header and Section write straight into the document.
            var tableOfContentsTable = pdfBuilder.Add.Table().AddColumn().Width(5).TextAlignment(HorizontalAlignment.Center )
                .AddColumn().Width(170).TextAlignment(HorizontalAlignment.Center ).Build().HeaderComplete();

            // Instruction and Load combinations are added whenever the table is printed, so they
            // are always numbered 1 and 2, and later chapters start at 3.
            Header(instructionLanguage.Instruction, "InstructionChapter");
            Header(mechanicsLanguage.LoadCombinations.UppercaseFirst(), "LoadCombinationChapter");

            // The floor-plan chapter appears if any floor-plan output is enabled, while per-storey
            // entries need the separate single floor-plan setting.
            if (unitOfWork.PrintSettingsRepository.AnyPrintFloorPlan())
            {
                Header(architectureLanguage.FloorPlans.UppercaseFirst(), "FloorPlanChapter");
                if (unitOfWork.PrintSettingsRepository.GetPrintFloorPlan())
                    foreach (var storey in unitOfWork.StoreyRepository.GetAll())
                    {
                        // Clear resets any earlier selection before the storey plane is set;
                        // without it, filters left from a previous storey could narrow the shells
                        // and bars found.
                        buildingSelector.Clear().Location.Set.StoreyHorizontalPlane(storey.Guid);
                        // A storey gets an entry only if its plane holds at least one shell or
                        // bar; empty storeys are skipped and use no section number.
                        if (buildingSelector.Shells().SelectAll().Any() ||
                            buildingSelector.Bars().SelectAll().Any())
                        {
                            // The link reference is the storey Guid followed by the enum name,
                            // which the floor-plan chapter must use as its own destination name
                            // for the link to resolve.
                            Section(storey.Name, $"{storey.Guid}{StoreyFloorPlanEnum.FloorPlan}");
                        }
                    }

                // Called after the storey loop, so these sub-entries are numbered after the
                // storeys; for example, with two storeys the surface-load entry becomes 3.3.
                FloorPlanSections();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintElevations() || unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations())
            {
                // The elevation chapter is added only when at least one element in the repository
                // is marked for printing, so a model with nothing printed gets no empty chapter.
                if(unitOfWork.ElementRepository.GetAll().Any(x => x.IsElementPrinted))
                {
                    Header(architectureLanguage.Elevations.UppercaseFirst() + "", "ElevationsChapter");

                    // Takes sub-number 1 of the elevation chapter; the planes that follow are
                    // numbered from 2.
                    Section(defaultLanguage.EdgeConnections.UppercaseFirst(), "EdgeConnectionsTableOfContentSection");

                    // Each plane is checked separately, and planes with no printed shells or bars
                    // get no row and no number.
                    foreach (var plane in planes)
                    {
                        CreateInformationHeader(plane);
                    }
                }
            }


            // Each element chapter needs both its print setting and at least one printed element
            // of that kind; otherwise no header is added and the numbering moves up by one.
            if (unitOfWork.PrintSettingsRepository.GetPrintSingleShells())
            {
                if (elementJoinedMarkService.GetWallElements().Any(x => x.Element.IsElementPrinted))
                {
                    Header(elementTypesLanguage.ShellElements, "ShellSingle");
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintBeams())
            {
                // Beams and columns come from the same source and are told apart by the mark type.
                if (elementJoinedMarkService.GetBeamColumnElements().Any(x=>x.Mark.Type == ElementType.Beam && x.Element.IsElementPrinted))
                {
                    Header(buildingElementsLanguage.Beams.UppercaseFirst(), "BeamsChapter");
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintColumns())
            {
                if (elementJoinedMarkService.GetBeamColumnElements().Any(x=>x.Mark.Type == ElementType.Column && x.Element.IsElementPrinted))
                {
                    Header(buildingElementsLanguage.Columns.UppercaseFirst(), "ColumnsChapter");
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars())
            {
                if (elementJoinedMarkService.GetFictitiousBarElements().Any(x => x.Element.IsElementPrinted))
                {
                    Header(buildingElementsLanguage.FictitiousBars.UppercaseFirst(),
                        "FictitiousBarsChapter");
                }
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintTrusses())
            {
                if (elementJoinedMarkService.GetTrussElements().Any(x => x.Element.IsElementPrinted))
                {
                    Header(buildingElementsLanguage.Trusses.UppercaseFirst(), "TrussesChapter");
                    Section(printingLanguage.GoverningMemberForces.UppercaseFirst(),
                        "TrussesPeakInternalForcesSection");
                    Section(printingLanguage.MemberForcesByLoadCombination.UppercaseFirst(),
                        "TrussesLoadCombinationsSection");
                }
            }

            // The equilibrium chapter and its three sub-entries depend only on the setting and not
            // on any model content.
            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                Header(equilibriumPdfLanguage.EquilibriumCheck.UppercaseFirst(), "EquilibriumControl");
                Section(mechanicsLanguage.Characteristic.UppercaseFirst() + " " + actionsOnStructuresLanguage.SelfWeight,
                    "weightEquilibrium");
                Section(mechanicsLanguage.Characteristic.UppercaseFirst() + " " + mechanicsLanguage.LoadCase,
                    "CharacteristicLoadCases");
                Section(mechanicsLanguage.LoadCombinations.UppercaseFirst(), "LoadCombinationControl");
            }

            // Zero margins and padding keep this table flush with the entry tables already written
            // above it.
            tableOfContentsTable.Margin.SetAll(0).Padding.SetAll(0).HorizontalAlignment(HorizontalAlignment.Center).AddToDocumentHere();

            // Starts a new A4 portrait page, so the next chapter does not share a page with the
            // contents.
            pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();

            printTimeEstimation.TableOfContent().Finish();
        }

        /// <summary>
        /// Writes one chapter line as its own single-column table, so it goes straight into the
        /// document in the order of calls.
        /// </summary>
        private void Header(string headerText, string reference)
        {
            // Resetting before incrementing makes every new chapter start its sub-entries at 1;
            // for example, after 3.4 the next header gives 4 and then 4.1.
            sectionIndex = 0;
            headerIndex++;

            var chapterTable = pdfBuilder.Add.Table().AddColumn().Width(175).TextAlignment(HorizontalAlignment.Center ).Build().HeaderComplete();

            // Two wide space characters separate the number from the title; the whole cell is a
            // link to the given reference.
            chapterTable.AddCell(pdfBuilder.Add.Text($"{headerIndex}\x2001\x2001{headerText}").TextStyle.Size(FontSize.large)
                .Color(Color.Blue).Return().Build()).TextAlignment(HorizontalAlignment.Center ).Action.ReferenceTo(reference).Margin.SetAll(0).Padding.SetAll(0).Build();

            chapterTable.AddToDocumentHere();

        }

        /// <summary>
        /// Writes a sub-entry under the current chapter as a two-column table whose first 10-wide
        /// column is left empty as an indent.
        /// </summary>
        private void Section(string headerText, string reference)
        {
            // Uses the current headerIndex without changing it, so a Section called before any
            // Header would be numbered 0.x.
            sectionIndex++;

            var sectionTable = pdfBuilder.Add.Table().AddColumn().Width(10).AddColumn().Width(165).TextAlignment(HorizontalAlignment.Center ).Build().HeaderComplete();

            // SkipCells(1) leaves the indent column empty; the smaller font sets sub-entries apart
            // from chapter lines.
            sectionTable.SkipCells(1).AddCell(pdfBuilder.Add.Text($"{headerIndex}.{sectionIndex}\x2001\x2001{headerText}").TextStyle.Size(FontSize.Footnotesize)
                .Color(Color.Blue).Return().Build()).TextAlignment(HorizontalAlignment.Center).Action.ReferenceTo(reference).Margin.SetAll(0).Padding.SetAll(0).Build();

            sectionTable.AddToDocumentHere();
        }

        /// <summary>
        /// Changes the selector location to the given plane, and the rest of the row (counts,
        /// tooltips, icon) reads that same location, so the order here matters.
        /// </summary>
        private void CreateInformationHeader(Plane plane)
        {
            buildingSelector.Location.Set.Plane(plane).SetLocation(false);

            // Returns without using a section number if neither printed shells nor printed bars
            // lie on the plane; a plane with only bars still gets a row.
            if (!buildingSelector.Shells().SelectAll().Any(x => x.Element.IsElementPrinted))
            {
                if (!buildingSelector.Bars().SelectAll().Any(x => x.Element.IsElementPrinted)) return;
            }
            
            // The grid-line name is looked up from the plane the selector now holds, not from the
            // argument directly.
            var gridLineName = gridLineService.GetGridLineName(
                buildingSelector.Location.Get.Plane(), true);
            sectionIndex++;

            // Five columns: indent 10, title 103, shell summary 26, bar summary 22 and icon 14,
            // for a total of 175, the same width as the chapter tables.
            var table = pdfBuilder.Add.Table()
                .AddColumn().Width(10).TextAlignment(HorizontalAlignment.Center )
                .AddColumn().Width(103).TextAlignment(HorizontalAlignment.Center )
                .AddColumn().Width(26).TextAlignment(HorizontalAlignment.Center )
                .AddColumn().Width(22).TextAlignment(HorizontalAlignment.Center )
                .AddColumn().Width(14).TextAlignment(HorizontalAlignment.Center ).Build();

            // Unlike Header and Section, the title uses a single plain space; the link target is
            // the plane Guid as text.
            table.SkipCells(1).AddCell(pdfBuilder.Add.Text($"{headerIndex}.{sectionIndex} {gridLineName}")
                .TextStyle.Size(FontSize.Footnotesize).Color(Color.Blue).Return().Build())
                .Action.ReferenceTo($"{buildingSelector.Location.Get.Plane().ToGuid()}").Margin.SetAll(0).Padding.SetAll(0).Build();

            // This test uses FEM marks rather than the printed flag used above, so a plane can
            // have a row with no shell cell.
            if (buildingSelector.Shells().GetFEMMarks().Any())
            {
                table.AddCell(CreateShellTable()).Action.ToolTip(ShellToolTip(), Fonts.Regular).Margin.SetAll(0)
                    .Padding.SetAll(0).Build();
            }
            else 
            {
                // Skipping a cell keeps the bar summary and icon in their own columns when the
                // plane has no shells.
                table.SkipCells(1);
            }

            if (buildingSelector.Bars().SelectAll().Any())
            {
                table.AddCell(CreateBarTable()).Action.ToolTip(BarToolTip(), Fonts.Regular).Margin.SetAll(0)
                    .Padding.SetAll(0).Build();
            }
            else
            {
                table.SkipCells(1);
            }

            // The icon cell is added last and closes the row before the table is written to the
            // document.
            table.AddCell(SetUtilizationIcon()).Margin.SetAll(0).Padding.SetAll(0).Build().AddToDocumentHere();
        }

        /// <summary>
        /// Adds the floor-plan sub-entries, each driven by its own print setting, after any storey
        /// entries.
        /// </summary>
        private void FloorPlanSections()
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases())
            {
                Section(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() + " - " + mechanicsLanguage.LoadCases.UppercaseFirst(),
                    "SurfaceLoadPlanLoadCasesChapter");
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases())
            {
                Section(architectureLanguage.SurfaceLoadPlans.UppercaseFirst() + " - " + mechanicsLanguage.LoadCombinations.UppercaseFirst(),
                    "SurfaceLoadPlanLoadCombinationsChapter");
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage() ||
                unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne())
            {
                Section(mechanicsLanguage.LoadCombinations.UppercaseFirst(), "LoadCombinationFloorPlanChapter");
            }

            if (unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType())
            {
                Section(printingLanguage.MaximumLoadCombinationType.UppercaseFirst(), "MaximumLoadCombinationFloorPlanChapter");
            }
        }

        /// <summary>
        /// Builds a tooltip of load-combination names and values, one pair per line, pairing
        /// loads[i] with the i-th combination in GetAllCalculatedToPrint order, which is also the
        /// order LoadInLoadCombinations produces.
        /// </summary>
        private StringBuilder LoadToolTip(IReadOnlyList<double> loads)
        {
            var stringBuilder = new StringBuilder();
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint().ToList();

            // Loops to Count - 1 so the last pair can be added below without a trailing line
            // break; loads must hold at least one value and no more values than there are
            // combinations.
            for (var i = 0; i < loads.Count - 1; i++)
            {
                stringBuilder.AppendLine(loadCombinations[i].Name)
                    .AppendLine($"{loads[i].Round()}");
            }

            stringBuilder.AppendLine(loadCombinations[loads.Count - 1].Name)
                .Append($"{loads[loads.Count - 1].Round()}");

            return stringBuilder;
        }

        /// <summary>
        /// Builds a small two-column cell with an arrow icon (right for horizontal, up for
        /// vertical) and the range of the given loads.
        /// </summary>
        private IBlockElement CreateLoadTable(IEnumerable<double> loads, bool horizontalLoad)
        {
            var table = pdfBuilder.Add.Table()
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Right)
                .AddColumn().Width(33).TextAlignment(HorizontalAlignment.Center).Build().Margin.SetAll(0)
                .Padding.SetAll(0);

            if (horizontalLoad)
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight().Build()).Margin.SetAll(0)
                    .Padding.SetAll(0).Build();
            else
                table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp().Build()).Margin.SetAll(0)
                    .Padding.SetAll(0).Build();

            // Uses the input as-is when it is already an array; otherwise it is copied once so Max
            // and Min do not enumerate it twice. An empty input makes Max throw.
            var enumerable = loads as double[] ?? loads.ToArray();

            var max = enumerable.Max();
            var min = enumerable.Min();

            // A spread under 0.1 shows one value; for example, 5.03 and 5.08 give just the rounded
            // maximum, while 12.4 and 3.1 give "12.4 / 3.1".
            if (Math.Abs(max - min) < Math.Pow(10, -1))
                return table.AddCell(max.Round()).Margin.SetAll(0).Padding.SetAll(0).Build().Build();

            return table.AddCell(string.Format("{0} / {1}", max.Round(), min.Round())).Margin.SetAll(0)
                .Padding.SetAll(0).Build().Build();
        }

        /// <summary>
        /// Picks the plane's icon from the current selector location: Error if compression, tension
        /// or anchorage utilization exceeds 1.000, otherwise Warning if shear exceeds 1.001,
        /// otherwise Approved.
        /// </summary>
        private IBlockElement SetUtilizationIcon()
        {
            sufficientCapacityPlane = true;

            // Edge-connection utilizations are asked for only the elements behind the plane's FEM
            // shell marks, identified by element Guid.
            var femMarks = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid).ToList();

            var resEdgeCompression =
                designEdgeConnectionCapacityUtilizationManager.GetCompression().GetMaximumUtilization(femMarks);

            // The test is strictly greater, so a utilization of exactly 1.000 still counts as
            // sufficient.
            if (1.000 < resEdgeCompression) sufficientCapacityPlane = false;

            var resEdgeTension = designEdgeConnectionCapacityUtilizationManager.GetTension().GetMaximumUtilization(femMarks);

            if (1.000 < resEdgeTension) sufficientCapacityPlane = false;

            var resAnchorage =
                anchorageCapacityUtilizationManager.MaximumUtilizationAllLoadCombinations(buildingSelector.Bars().GetRebarAnchorage());

            if (1.000 < resAnchorage) sufficientCapacityPlane = false;

            // Shear is read only when the other checks pass, so it can turn Approved into Warning
            // but never into Error; for example, compression 0.9, tension 0.7, anchorage 0.8 and
            // shear 1.05 give Warning.
            if (sufficientCapacityPlane)
            {
                var resEdgeShear =
                    designEdgeConnectionCapacityUtilizationManager.GetShear().GetMaximumUtilization(femMarks);

                if (1.001 < resEdgeShear)
                    return pdfBuilder.Add.Images().InformationImageType(InfoType.Warning).Build().Build();

                return pdfBuilder.Add.Images().InformationImageType(InfoType.Approved).Build().Build();
            }

            return pdfBuilder.Add.Images().InformationImageType(InfoType.Error).Build().Build();
        }

        /// <summary>
        /// Returns one resultant per calculated load combination, in GetAllCalculatedToPrint order,
        /// and leaves the selector set to the last combination.
        /// </summary>
        private List<Point2D> LoadInLoadCombinations()
        {
            var res = new List<Point2D>();

            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                // The load combination must be set before GetLoadLoadCombination runs, because
                // that method reads the loads through the selector.
                buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);
                res.Add(GetLoadLoadCombination());
            }

            return res;
        }

        /// <summary>
        /// Shell summary cell: the wall icon next to the number of shells the selector finds on the
        /// current plane.
        /// </summary>
        private IBlockElement CreateShellTable()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(12).TextAlignment(HorizontalAlignment.Right )
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Center ).Build().HeaderComplete()
                .Margin.SetAll(0).Padding.SetAll(0).AddCell(pdfIcons.WallIcon.GetDefaultIcon()).Margin.SetAll(0)
                .Padding.SetAll(0).Build().AddCell(buildingSelector.Shells().SelectAll().Count()).Margin.SetAll(0)
                .Padding.SetAll(0).Build().Build();
        }

        /// <summary>
        /// Bar summary cell: the beam icon next to the number of bars on the current plane.
        /// </summary>
        private IBlockElement CreateBarTable()
        {
            return pdfBuilder.Add.Table().AddColumn().Width(8).TextAlignment(HorizontalAlignment.Right )
                .AddColumn().Width(7).TextAlignment(HorizontalAlignment.Center ).Build().HeaderComplete()
                .Margin.SetAll(0).Padding.SetAll(0).AddCell(pdfIcons.BeamIcon.GetDefaultIcon()).Margin.SetAll(0)
                .Padding.SetAll(0).Build().AddCell(buildingSelector.Bars().SelectAll().Count()).Margin
                .SetAll(0)
                .Padding.SetAll(0).Build().Build();
        }

        /// <summary>
        /// Lists each shell kind with a nonzero count as a label line followed by a count line; for
        /// example, 0 covers, 2 walls and 1 plate give four lines for walls and plates.
        /// </summary>
        private string ShellToolTip()
        {
            var sb = new StringBuilder();
            var covers = buildingSelector.Shells().GetCovers().Count();
            var walls = buildingSelector.Shells().GetWalls().Count();
            var plates = buildingSelector.Shells().GetPlates().Count();
            var profiledPlates = buildingSelector.Shells().GetProfiledPlates().Count();

            if (0 < covers)
                sb.AppendLine(elementTypesLanguage.Covers + ":").AppendLine(covers.ToString());

            if (0 < walls)
                sb.AppendLine(elementTypesLanguage.Walls + ":").AppendLine(walls.ToString());

            if (0 < plates)
                sb.AppendLine(elementTypesLanguage.Plates + ":").AppendLine(plates.ToString());

            if (0 < profiledPlates)
                sb.AppendLine(elementTypesLanguage.ProfiledPlate + ":").AppendLine(profiledPlates.ToString());

            var res = sb.ToString();

            // Returns an empty string when no kind has a count, so LastIndexOf below is never run
            // on empty text.
            if (string.IsNullOrEmpty(res)) return "";

            // Cuts the text at the last line break to drop the final newline that AppendLine adds.
            return res.Substring(0, res.LastIndexOf(Environment.NewLine, StringComparison.Ordinal));
        }

        /// <summary>
        /// Like ShellToolTip, but beams, columns and fictitious bars also count elements that
        /// intersect the set plane, not only those lying on it.
        /// </summary>
        private string BarToolTip()
        {
            var sb = new StringBuilder();

            var connections = buildingSelector.Bars().GetRebarAnchorage().Count();

            var elementProxies = buildingSelector.Bars().GetAllFictitiousBars().Count() +
                                 buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane().Count();

            var columns = buildingSelector.Bars().GetColumns().Count() +
                          buildingSelector.Bars().GetBarsIntersectingSetPlane()
                              .Count(x => x.Mark.Type == ElementType.Column);

            var beams = buildingSelector.Bars().GetBeams().Count() +
                        buildingSelector.Bars().GetBarsIntersectingSetPlane()
                            .Count(x => x.Mark.Type == ElementType.Beam);

            var trusses = buildingSelector.Bars().GetNotAnchorageTrusses().Count();

            // Returns null when every count is zero; otherwise at least one line is appended, so
            // the trim below always finds a line break.
            if (connections + elementProxies + columns + beams + trusses == 0) return null;

            if (0 < beams)
                sb.AppendLine(elementTypesLanguage.Beams + ":").AppendLine(beams.ToString());

            if (0 < columns)
                sb.AppendLine(elementTypesLanguage.Columns + ":").AppendLine(columns.ToString());

            if (0 < elementProxies)
                sb.AppendLine(elementTypesLanguage.FictitiousBars + ":").AppendLine(elementProxies.ToString());

            if (0 < trusses)
                sb.AppendLine(elementTypesLanguage.Trusses + ":").AppendLine(trusses.ToString());

            if (0 < connections)
                sb.AppendLine(mechanicsLanguage.TrussConnections.UppercaseFirst() + ":")
                    .AppendLine(connections.ToString());

            var res = sb.ToString();

            return res.Substring(0, res.LastIndexOf(Environment.NewLine, StringComparison.Ordinal));
        }

        /// <summary>
        /// Adds up the in-plane force components (fx, fy) on the current plane for the load
        /// combination already set on the selector.
        /// </summary>
        private Point2D GetLoadLoadCombination()
        {
            double fx = 0;
            double fy = 0;

            foreach (var load in buildingSelector.Loads.Get.PointLoads())
            {
                // Point loads are turned into plane coordinates with the location's quaternion
                // before they are added.
                var force = load.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion(), 3);

                fx += force.X;
                fy += force.Y;
            }

            // For loads parallel to the axis, the line direction scaled by the total load gives
            // the force vector.
            foreach (var line in buildingSelector.Loads.Get.LineLoads2DParallelToAxis())
            {
                var direction = line.Location.GetDirection();

                var resultant = line.GetResultant();

                fx += direction.X * resultant;
                fy += direction.Y * resultant;
            }

            foreach (var line in buildingSelector.Loads.Get.LineLoadsNormalToAxis())
            {
                // For normal loads, the force acts along the unit vector clockwise-perpendicular
                // to the line from start to end point, so reversing a line's points flips the sign
                // of its contribution.
                var direction = new Point2D(line.GetStartPoint(), line.GetEndPoint()).GetPerpendicularClockwise()
                    .ConvertToUnitVector();

                var resultant = line.GetResultant();

                //sign convention in vectorworks is oposite
                fx += direction.X * resultant;
                fy += direction.Y * resultant;
            }

            // Self-weight acts in negative y, is scaled by the combination's partial coefficient,
            // and is added for slabs, fictitious shells and bars on the plane.
            foreach (var slab in buildingSelector.Shells().GetSlabMarks())
            {
                fy -= GetWeightShellElement(slab.Mark) * buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            foreach (var fictitiousShell in buildingSelector.Shells().GetFictitiousShells())
            {
                fy -= GetWeightShellElement(fictitiousShell.Mark) * buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            foreach (var bar in buildingSelector.Bars().GetBarsOnPlane())
            {
                fy -= GetWeightBarElement(bar.Mark) * buildingSelector.Loads.Get.GetSelfWeightPartialCoefficient();
            }

            // Reactions from bars crossing the plane are added as loads; null reactions and zero
            // forces are skipped.
            foreach (var bar in buildingSelector.Bars().GetAllBarsIntersectingSetPlane())
            {
                var force = buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction(bar)?.Force;

                if (force != null && !force.Equals(new Force()))
                {
                    // The 3D reaction is rebuilt as a point load whose value is its length and
                    // whose direction is its unit vector, so it can be turned into the plane in
                    // the same way as ordinary point loads.
                    var forcePointForAdding3D = new Point3D(force.X, force.Y, force.Z);

                    var loadForAdding3D = new PointLoad
                    {
                        LoadType = LoadType.Force,
                        Value = forcePointForAdding3D.GetLength(),
                        Direction = forcePointForAdding3D.ConvertToUnitVector()
                    };

                    var loadForAdding =
                        loadForAdding3D.GetRotatedLoad2D(buildingSelector.Location.Get
                            .Quaternion(), 3);

                    fx += loadForAdding.X;
                    fy += loadForAdding.Y;
                }
            }

            return new Point2D(fx, fy);
        }

        /// <summary>
        /// Weight is density times area times thickness times 9.81; for example, area 10, thickness
        /// 0.2 and density 2500 give 10 × 0.2 × 2500 × 9.81 = 49050. Marks of truss type weigh 0.
        /// </summary>
        public double GetWeightShellElement(Domain.Models.Dimension.Mark.Slabs.ISlabMark shell)
        {
            if (shell.Type == ElementType.Truss) return 0;

            var density = materialService.GetDensity(unitOfWork.MaterialRepository.Get(shell.Material));

            var area = shell.Geometry.Area() * shell.Thickness;

            return density * area * 9.81;
        }

        /// <summary>
        /// Uses the density of the first material of the start section, so that section needs at
        /// least one material or First throws. The volume is the mean of the start and end section
        /// areas times the edge length; for example, areas 0.09 and 0.11 with length 5 and density
        /// 2500 give 0.1 × 5 × 2500 × 9.81 = 12262.5. Rebar anchorages weigh 0.
        /// </summary>
        public double GetWeightBarElement(Domain.Models.Dimension.Mark.Bars.IBarMark bar)
        {
            if (bar.Type == ElementType.RebarAnchorage) return 0;

            var materials =
                unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection);

            var density = materialService.GetDensity(unitOfWork.MaterialRepository.Get(materials.First()));
            var crossSection = (unitOfWork.SectionRepository.Get(bar.StartSection).Geometry.Area() +
                                unitOfWork.SectionRepository.Get(bar.EndSection).Geometry.Area()) / 2 *
                               bar.Edge.GetLength();

            return density * crossSection * 9.81;
        }

        /// <summary>
        /// Takes the density from the mark itself and multiplies it only by the area, with no
        /// thickness, then by 9.81; marks of truss type weigh 0.
        /// </summary>
        public double GetWeightShellElement(Domain.Models.Dimension.Mark.Fictitious.IFictitiousShellMark fictitiousShellMark)
        {
            if (fictitiousShellMark.Type == ElementType.Truss) return 0;

            var density =
                fictitiousShellMark.Density;

            var area = fictitiousShellMark.Geometry.Area();

            return density * area * 9.81;
        }
    }
}
