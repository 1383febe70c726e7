/*
 * Builds a PDF table of line loads, shear loads or line moments for one layer, laid out by storey,
 * with an optional column naming the connected elements and an optional arrow column in full-size
 * format. The base class calls AnyContent, ContextBeforeTable, Columns, Header and Rows on this
 * object, and the shared isForceConstant flag and Table field link those steps. AnyContent must
 * run before Columns, Header and Rows, because it sets the flag that decides whether an end-value
 * column exists. Columns must run before Header and Rows, since they write into the Table it
 * builds. CreateRow is public and can also fill a table supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using PREFAB.Print.Tables;
using PREFAB.Print.Tables.Loads;

namespace WelveTia.Print.Tables.Loads.LineLoads
{
    public class PdfLineLoadTable : PdfTable<PdfLoadTableContext>
    {
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        private readonly PdfLineLoadHeader pdfLineLoadHeader;
        private readonly IPdfBuilder pdfBuilder;

        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasTableInitialize pdfCanvasTableInitialize;
        private readonly PdfCanvasTableHeader tableHeader;

        /// <summary>
        /// True when every load in the context has a constant force; it is set only in AnyContent.
        /// If the context has no loads, All returns true, but then AnyContent returns false.
        /// </summary>
        private bool isForceConstant;

        public PdfLineLoadTable(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, PdfCanvasTableInitialize pdfCanvasTableInitialize, PdfCanvasTableHeader tableHeader, PdfLineLoadHeader pdfLineLoadHeader, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasTableInitialize = pdfCanvasTableInitialize;
            this.tableHeader = tableHeader;
            this.pdfLineLoadHeader = pdfLineLoadHeader;
            this.pdfBuilder = pdfBuilder;
        }

        public override bool AnyContent()
        {
            // Computed here rather than in Columns so the column layout, the header and the rows
            // all agree on whether the end-value column is present.
            isForceConstant = Context.Loads.All(lineLoad => lineLoad.LoadSegment.IsForceConstant());
            return Context.Loads.Any();
        }

        public override void ContextBeforeTable()
        {
            string header;
            switch (Context.ForceType)
            {
                case ForceType.ForceX:
                    header = mechanicsLanguage.ShearLoads.UppercaseFirst();
                    break;
                case ForceType.ForceY:
                    header = mechanicsLanguage.LineLoads.UppercaseFirst();
                    break;
                case ForceType.MomentZ:
                    header = mechanicsLanguage.LineMoments.UppercaseFirst();
                    break;
                default:
                    // Any force type other than the three listed stops the table before any
                    // columns are built.
                    throw new ArgumentOutOfRangeException();
            }
            tableHeader.AddHeader(header, Context.LayerName);
        }

        public override ITableBuilder Columns()
        {
            var tableBuilder = pdfCanvasTableInitialize.InitializeTable(Context.LayerName);

            tableBuilder
                .AddColumn().Width(40).TextAlignment(HorizontalAlignment.Center);

            if (Context.IsElementConnectionVisible)
            {
                tableBuilder
                    .AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center);
            }
            // Four coordinate columns match the start X, start Y, end X and end Y cells that
            // CreateRow adds. The load-value columns drop to one when every force is constant,
            // which matches CreateRow leaving out the end value.
            tableBuilder
                .AddColumn().Width(15)
                    .Duplicate(4)
                .AddColumn().Width(25)
                    .Duplicate(isForceConstant? 1 : 2);

            // This check has to give the same answer as the one in CreateRow, so that the arrow
            // cell has a column to fill.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                tableBuilder
                    .AddColumn().Width(10);
            }

            Table = tableBuilder.Build();
            return Table;
        }

        public override ITableBuilder Header()
        {
            // Uses the Table built by Columns, so Columns must have run first.
            Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();

            pdfLineLoadHeader.Create(Table, isForceConstant, Context.ForceType, Context.IsElementConnectionVisible);

            return Table;
        }

        public override ITableBuilder Rows()
        {
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // A load belongs to the storey found from the lowest Y of its bounding box. Loads
                // whose elevation maps to no storey Guid are never printed. Coordinates are
                // rounded to two decimals before sorting, so values such as 3.001 and 2.999 both
                // become 3.00 and tie, and the next key decides their order.
                var lineSegment2DLoads = Context.Loads
                    .Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location.GetBoundingBox2D().MinimumPoint.Y) == storey.Guid)
                    .OrderBy(x => x.GetLineSegment().Point1.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.Y.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point1.X.Round(2))
                    .ThenBy(x => x.GetLineSegment().Point2.X.Round(2))
                    .ToList();
                if (lineSegment2DLoads.Any() == false)
                {
                    // Storeys with no loads get no separator line and no name cell.
                    continue;
                }

                Table.AddLineBetween()
                    .StartIndex(0).ToLastColumn(0);

                // The storey name spans one row per load, so it appears once beside all of that
                // storey's rows.
                Table.AddCell(storey.Name)
                    .MaxWidth(40)
                    .RowSpan(lineSegment2DLoads.Count)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Build();
                foreach (var lineSegment2DLoad in lineSegment2DLoads)
                {
                    CreateRow(lineSegment2DLoad, isForceConstant, GetElements(lineSegment2DLoad), false, Context.IsElementConnectionVisible);
                }
            }

            return Table;
        }

        /// <summary>
        /// Finds the elements whose line loads lie on the given segment. Each line load is rotated
        /// into 2D with a copy of the building quaternion. At least one of its end points must
        /// match either end of the segment, within precision 3. Both points must then lie on the
        /// load segment, within tolerance 2. The HashSet keeps each element Guid only once.
        /// </summary>
        private IEnumerable<Guid> GetElements(ILineSegment2DLoad2D setLineSegment2DLoad)
        {
            var transformationRotationQuaternion = buildingSelector.Location.Get.Quaternion().DeepCopy();
            var guids = new HashSet<Guid>();
            foreach (var lineLoad in buildingSelector.Loads.Get.LineLoads().ToList())
            {
                List<Point2D> transformedLocation = lineLoad.TransformPointsTo2D(transformationRotationQuaternion);
                if (!transformedLocation[0].Equals(setLineSegment2DLoad.Location.GetStartPoint(), 3)
                    && !transformedLocation[1].Equals(setLineSegment2DLoad.Location.GetEndPoint(), 3)
                    && !transformedLocation[0].Equals(setLineSegment2DLoad.Location.GetEndPoint(), 3)
                    && !transformedLocation[1].Equals(setLineSegment2DLoad.Location.GetStartPoint(), 3))
                {
                    continue;
                }
                if (setLineSegment2DLoad.LoadSegment.GetLineSegment().IsOnSegment(transformedLocation[0]).Tolerance(2) 
                        && setLineSegment2DLoad.LoadSegment.GetLineSegment().IsOnSegment(transformedLocation[1]).Tolerance(2)
                    )
                {
                    guids.Add(lineLoad.AssignedToElementGuid);
                }
            }

            return guids;
        }

        /// <summary>
        /// Pass a table to write into it instead; it replaces the Table field, so later calls on
        /// this object also use that table. isReaction only changes the separator placed between
        /// element names.
        /// </summary>
        public void CreateRow(ILineSegment2DLoad2D setLineSegment2DLoad, bool isForceConstant, IEnumerable<Guid> elementGuids, bool isReaction, bool isElementConnectionVisible, ITableBuilder table = null)
        {
            if (table != null)
            {
                Table = table;
            }

            BoundingBox2D box = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Coordinates are made relative to the building's bounding box without anchorage. For
            // example, a start of (12.5, 3.0) with a box minimum of (2.5, 1.0) prints as (10.0,
            // 2.0). Subtract is called on the deep copy, not on the location's own point.
            Point2D startPoint = setLineSegment2DLoad.Location.GetStartPoint().DeepCopy().Subtract(box.MinimumPoint);
            Point2D endPoint = setLineSegment2DLoad.Location.GetEndPoint().DeepCopy().Subtract(box.MinimumPoint);

            if (isElementConnectionVisible)
            {
                var elementNames = GetElementNames(elementGuids, isReaction);
                // In the Excel export, the reaction separator string is shown as "<->" instead.
                var excelElementNames = elementNames.Replace("̀", "<->");
                Table.AddCell(elementNames)
                    .TextAlignment(HorizontalAlignment.Center)
                    .OverwriteValueInExcelExport(excelElementNames)
                    .MaxWidth(50)
                    .Build();
            }

            // Load values are printed as absolute values, so the sign of the force does not appear
            // in the table.
            Table.AddCell(startPoint.X)
                .Build()
                .AddCell(startPoint.Y)
                .Build()
                .AddCell(endPoint.X)
                .Build()
                .AddCell(endPoint.Y)
                .Build()
                .AddCell(Math.Abs(setLineSegment2DLoad.LoadSegment.GetStartValue()))
                .Build();
            if (!isForceConstant)
            {
                Table.AddCell(Math.Abs(setLineSegment2DLoad.LoadSegment.GetEndValue()))
                    .Build();
            }

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                // The arrow points at the load centre scaled by 10, taken from the location
                // without the bounding-box offset used for the coordinate cells.
                var center = setLineSegment2DLoad.Location.GetCenter();
                Table.AddCell(pdfBuilder.Add.Images()
                                .FontAwesomeRegular()
                                .ArrowAltCircleRightRegular()
                                .Color(Color.Orange)
                                .Build())
                                .Action
                        .AddArrow()
                            .ArrowTo(center.X * 10, center.Y * 10)
                            .ArrowLineStartLocation(LocationRectangle.Center)
                            .Color(Color.Orange)
                            .Build()
                        .Build();
            }
        }

        /// <summary>
        /// Each Guid is looked up among shell FEM marks first, then among bars on the plane. A Guid
        /// that matches neither is dropped without an error.
        /// </summary>
        private string GetElementNames(IEnumerable<Guid> elementGuids, bool isReaction)
        {
            var elementDefinitions = new List<IElementDefinition<IElementMark>>();
            foreach (var guid in elementGuids)
            {
                var shell = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == guid);
                if (shell != null)
                {
                    elementDefinitions.Add(shell);
                    continue;
                }
                var bar = buildingSelector.Bars().GetAllBarsOnPlane().FirstOrDefault(x => x.Element.Guid == guid);
                if (bar != null)
                {
                    elementDefinitions.Add(bar);
                }
            }

            // Names are sorted by the X of each element's minimum 2D point, then by its Y.
            var sortedList = elementDefinitions.OrderBy(x => x.GetMinimumPoint2D().X).ThenBy(x => x.GetMinimumPoint2D().Y).Select(element => element.Element.Name).ToList();

            if (sortedList.Count < 1)
            {
                return "";
            }

            var elementNames = isReaction == true ? "̀" : "-";
            // Only the first and last names are shown. For elements A at x=0, B at x=5 and C at
            // x=10, a non-reaction row shows "A - C" and B is left out. A single match shows just
            // its name, and no match gives an empty string.
            return sortedList.Count == 1 ? sortedList.First() : sortedList.First() + " " + elementNames + " " + sortedList.Last();
        }
    }
}
