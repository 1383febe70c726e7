/*
 * Builds a PDF table that lists shear line loads on edge connections, grouped by storey, with an
 * optional design check per load and an optional arrow pointing at the load's centre.
 * ContextBeforeTable projects every load into 2D relative to the building's bounding-box minimum
 * and fills lineSegments, which Rows and CreateRow then read, so it must run before them. Columns,
 * Header and Rows share the Table field: Columns creates it and the later steps append to it.
 * CreateRow must emit its cells in the same order, and under the same print settings, as the
 * columns Columns declared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.PrintElements;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.HorizontalLine;
using WelveTia.Print.Tables.Loads;
using Math = System.Math;

namespace PREFAB.Print.Tables.Loads.LineLoads
{
    public class PdfShearLineLoadTable : PdfTable<PdfShearLineLoadTableContext>
    {
        private readonly PdfShearLineLoadTableHeader pdfLineLoadHeader;
        private readonly PdfCanvasTableInitialize pdfCanvasTableInitialize;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfCanvasTableHeader tableHeader;
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly IBuildingSelector buildingSelector;

        private readonly PrintElementsLanguage printElementsLanguage = new PrintElementsLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        /// <summary>
        /// Set in ContextBeforeTable and subtracted from every segment so printed coordinates start
        /// at the bounding-box corner; AddArrow adds it back.
        /// </summary>
        private Point2D minimumPoint;
        /// <summary>
        /// Written by CalculateDesign and read straight after in CreateRow, so it only holds the
        /// result of the latest check.
        /// </summary>
        private bool isBreaking;

        /// <summary>
        /// Keyed by load Guid; only loads in here get rows. Dictionary.Add throws on a duplicate
        /// Guid.
        /// </summary>
        private readonly Dictionary<Guid, LineSegment2D> lineSegments = new Dictionary<Guid, LineSegment2D>();

        public PdfShearLineLoadTable(IUnitOfWork unitOfWork,
            PdfCanvasTableHeader tableHeader,
            IDesignEdgeConnectionManager designEdgeConnectionManager,
            IBuildingSelector buildingSelector,
            PdfShearLineLoadTableHeader pdfLineLoadHeader,
            PdfCanvasTableInitialize pdfCanvasTableInitialize,
            IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.tableHeader = tableHeader;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.buildingSelector = buildingSelector;

            this.pdfLineLoadHeader = pdfLineLoadHeader;
            this.pdfCanvasTableInitialize = pdfCanvasTableInitialize;
            this.pdfBuilder = pdfBuilder;
        }

        public override bool AnyContent() => Context.Loads.Any();

        public override void ContextBeforeTable()
        {
            Quaternion quaternion = buildingSelector.Location.Get.Quaternion();
            // Cleared so a repeated call does not throw on keys already added.
            lineSegments.Clear();

            minimumPoint = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint;
            foreach (ILineLoad3D load in Context.Loads.Values)
            {
                // Only the first two projected points are used as the segment ends.
                List<Point2D> points = load.TransformPointsTo2D(quaternion);
                LineSegment2D lineSegment = LineSegment2D
                    .NewLineSegment()
                    .Point1(points[0].Subtract(minimumPoint))
                    .Point2(points[1].Subtract(minimumPoint));

                // Segments are normalised to run left to right, e.g. (5,2)->(1,2) becomes
                // (1,2)->(5,2), so Rows sorts consistently.
                if (lineSegment.Point2.X < lineSegment.Point1.X)
                {
                    lineSegment.SwitchDirection();
                }

                // Near-vertical segments (X within 0.0001) run bottom to top instead, e.g.
                // (3,4)->(3,1) becomes (3,1)->(3,4).
                if (Math.Abs(lineSegment.Point1.X - lineSegment.Point2.X) < 0.0001)
                {
                    if (lineSegment.Point2.Y < lineSegment.Point1.Y)
                    {
                        lineSegment.SwitchDirection();
                    }
                }

                lineSegments.Add(load.Guid, lineSegment);
            }

            tableHeader.AddHeader(printElementsLanguage.EdgeConnection.UppercaseFirst() + " " + mechanicsLanguage.ShearLoads.UppercaseFirst(), Context.LayerName);
        }

        public override ITableBuilder Columns()
        {
            FluentPDF.Table.Interface.IColumnBuilder columnBuilder = pdfCanvasTableInitialize.InitializeTable(Context.LayerName);
            // Storey name column; the row-spanning storey cell from AddStoreyName fills it.
            columnBuilder.AddColumn().Width(40).TextAlignment(HorizontalAlignment.Left);

            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                // Check-icon column; it exists exactly when CreateRow adds the check cell, since
                // both read the same setting.
                columnBuilder.AddColumn().Width(10).TextAlignment(HorizontalAlignment.Right);
            }

            columnBuilder.AddColumn().Width(50).TextAlignment(HorizontalAlignment.Left);
            // The 15-wide columns take the segment coordinates and the 25-wide one the force
            // value.
            columnBuilder.AddColumn().Width(15).Duplicate(4).AddColumn().Width(25);

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                // Arrow column, matching the AddArrow call in CreateRow.
                columnBuilder.AddColumn().Width(10);
            }

            Table = columnBuilder.Build();
            return Table;
        }

        public override ITableBuilder Header()
        {
            Table.AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner();

            pdfLineLoadHeader.Create(Table);
            return Table;
        }

        public override ITableBuilder Rows()
        {
            // Each load goes to the storey containing the top Z of its 3D bounding box. Within a
            // storey, rows sort by Y, then X, each rounded to two decimals so near-equal
            // coordinates tie, and finally by the minimum X of the assigned shell. Each load must
            // belong to a shell of the selected building, or First throws.
            Quaternion quaternion = buildingSelector.Location.Get.Quaternion();
            foreach (Domain.Models.Dimension.Storey.IStorey storey in unitOfWork.StoreyRepository.GetAll())
            {
                List<Guid> lines = lineSegments
                    .Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(Context.Loads[x.Key].GetBoundingBox3D().MaximumPoint.Z) == storey.Guid)
                    .OrderBy(x => x.Value.Point1.Y.Round(2))
                    .ThenBy(x => x.Value.Point2.Y.Round(2))
                    .ThenBy(x => x.Value.Point1.X.Round(2))
                    .ThenBy(x => x.Value.Point2.X.Round(2))
                    .ThenBy(x => buildingSelector.Shells().GetAll().First(elementDefinition => elementDefinition.Element.Guid == Context.Loads[x.Key].AssignedToElementGuid).GetBoundingBox2D(quaternion).MinimumPoint.X)
                    .Select(x => x.Key)
                    .ToList();

                if (lines.Any())
                {
                    // A separator line across all columns precedes each non-empty storey group.
                    Table.AddLineBetween()
                        .StartIndex(0)
                        .ToLastColumn(0);
                    // The storey cell spans lines.Count rows, so it must be added before those
                    // rows and they skip the first column.
                    AddStoreyName(storey, lines.Count);

                    foreach (Guid lineLoadGuid in lines)
                    {
                        CreateRow(lineLoadGuid);
                    }
                }
            }

            return Table;
        }

        public void CreateRow(Guid lineLoadGuid)
        {
            LineSegment2D lineSegment = lineSegments[lineLoadGuid];
            ILineLoad3D loadToPrint = Context.Loads[lineLoadGuid];

            string elementName = GetElementNames(loadToPrint);
            // The Excel export shows "<->" in place of the combining-mark separator used by
            // GetElementNames.
            string comment = elementName.Replace("\u0300", "<->");

            if (unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
            {
                // CalculateDesign sets isBreaking, so it must run before the icon type is chosen.
                string breakCalculation = CalculateDesign(loadToPrint);
                Table.AddCell(pdfBuilder.Add.Images().InformationImageType(isBreaking ? InfoType.Error : InfoType.Approved)
                        .Action.ToolTip(breakCalculation)
                        .Build())
                    .Build();
            }

            Table.AddCell(elementName)
                .TextAlignment(HorizontalAlignment.Left)
                .OverwriteValueInExcelExport(comment)
                .MaxWidth(50)
                .Build();

            AddLineSegmentPoints(lineSegment);
            AddForceValue(loadToPrint);

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                AddArrow(lineSegment);
            }
        }

        /// <summary>
        /// Finds the slab mark the load is assigned to and maps the load into its local frame. It
        /// keeps edges that carry an edge connection, lie on the load's line and share more than
        /// one intersection point with it (an overlap, not a touch). The force is the larger of the
        /// load's absolute maximum and the ForceZ results on those edges, and the capacity is the
        /// smallest edge shear. Example: force 12.345 rounds to 12.35; capacities 20.1 and 15.0
        /// give 15.0; 12.35 &lt;= 15 passes, text "vEd = 12.35 kN/m &lt; 15".
        /// </summary>
        private string CalculateDesign(ILineLoad3D lineLoad)
        {
            // Assumed failing until the comparison below proves otherwise.
            isBreaking = true;
            Guid loadCase = buildingSelector.Loads.Get.LoadCombination().Guid;
            FluentPDF.Text.Regular.IRegularTextBuilder text = pdfBuilder.Add.Text();

            Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Slabs.ISlabMark> platformMark = buildingSelector.Shells()
                .GetPhysicalMarks()
                .First(x => x.Element.Guid == lineLoad.AssignedToElementGuid);

            LineSegment2D lineSegmentElement = platformMark.TransformGlobalToLocal(lineLoad.Get3DLineSegment());
            Line2D axisLine = lineSegmentElement.GetLine();

            // With no matching edge, the capacity stays at 10^6 and the force is the load's own
            // maximum.
            IEnumerable<IEdge> connectionEdges = platformMark.Mark.GetAllEdgesWithEdgeConnection()
                .Where(x => axisLine.Equals(x.GetLine()).ToleranceDefault() && 1 < x.GetLineSegment().ParallelIntersections(lineSegmentElement).Tolerance(0.001).Count());

            double forceLoad = lineLoad.GetAbsoluteMaximum();
            double maximumDesign = Math.Pow(10, 6);

            foreach (IEdge connectionEdge in connectionEdges)
            {
                int index = platformMark.Mark.Geometry.GetLineIndex(connectionEdge);

                List<Domain.Models.Dimension.DimensionResult.ILineDistribution> desDist = unitOfWork.DimensionResultRepository.GetLineDistribution(ForceType.ForceZ, loadCase, lineLoad.AssignedToElementGuid, index);

                // Each loop pass keeps the lowest capacity, so with several edges the weakest
                // edge's shear capacity is compared. The force, by contrast, is the maximum over all
                // edges and the load itself.
                maximumDesign = Math.Min(maximumDesign, designEdgeConnectionManager.Shear(lineLoad.AssignedToElementGuid, index, loadCase));

                if (desDist.Any())
                {
                    forceLoad = Math.Max(desDist.Max(x => x.GetMaximumAbsoluteValue()), forceLoad);
                }
            }

            // Both values are rounded before comparing, so 15.004 against 15.0 counts as 15.0 <=
            // 15.0 and passes.
            forceLoad = forceLoad.Round(2);
            maximumDesign = maximumDesign.Round(2);

            if (forceLoad <= maximumDesign)
            {
                isBreaking = false;
            }

            // Equal values pass, so they print with " < ".
            return text.AppendMath("v")
                .AppendMathSubscript("Ed")
                .AppendEqual()
                .Append(forceLoad)
                .Append(" kN/m")
                .Append(isBreaking ? " > " : " < ")
                .Append(maximumDesign)
                .GetText();
        }

        private void AddStoreyName(Domain.Models.Dimension.Storey.IStorey storey, int rowCount)
        {
            Table.AddCell(storey.Name).MaxWidth(40)
                .RowSpan(rowCount)
                .VerticalAlignment(VerticalAlignment.Top).Build();
        }

        private void AddLineSegmentPoints(LineSegment2D lineSegment)
        {
            Table.AddCell(lineSegment.Point1.X).Build();
            Table.AddCell(lineSegment.Point1.Y).Build();
            Table.AddCell(lineSegment.Point2.X).Build();
            Table.AddCell(lineSegment.Point2.Y).Build();
        }

        private void AddForceValue(ILineLoad3D lineLoad)
        {
            // Prints only the absolute start value, whereas the design check uses the load's
            // absolute maximum.
            Table.AddCell(Math.Abs(lineLoad.StartValue)).Build();
        }

        private void AddArrow(LineSegment2D lineSegment2D)
        {
            // Adding minimumPoint back restores the centre in the building's 2D frame; the arrow
            // target scales it by 10.
            Point2D center = lineSegment2D.GetCenter().Add(minimumPoint);

            Table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Red).Build())
                .Action.AddArrow().ArrowTo(center.X * 10, center.Y * 10)
                .ArrowLineStartLocation(LocationRectangle.Center).Color(Color.Red).Build()
                .Build();
        }

        private string GetElementNames(ILineLoad3D load)
        {
            // Joins the element name and the load comment with a combining-mark separator, which
            // CreateRow swaps for "<->" in the export.
            return unitOfWork.ElementRepository.Get(load.AssignedToElementGuid).Name + " \u0300 " + load.Comment;
        }
    }
}
