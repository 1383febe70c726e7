/*
 * Builds a PDF table of force-type point loads, grouped by storey. Each load is rotated into the
 * building plane with the building quaternion and kept only if its size passes a threshold taken
 * from the decimal settings. The kept loads are then sorted and assigned to storeys by their Y
 * elevation. Columns assigns Table, which Header and Rows then extend, so Columns has to run
 * first. The field localValue carries the current load's in-plane vector from Rows to RowSpan,
 * FirstLoadValue, LoadArrow and the arrow builders, so it must be set before any of them is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Interface;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using iText.Layout.Element;
using PREFAB.Print.Tables;
using PREFAB.Print.Tables.Loads;

namespace WelveTia.Print.Tables.Loads.PointLoads
{
    public class PdfForceTables : PdfTable<PdfLoadTableContext>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfCanvasTableInitialize pdfCanvasTableInitialize;
        private readonly PdfCanvasTableHeader tableHeader;
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        /// <summary>
        /// Holds the in-plane force vector of the load being processed. It is overwritten by
        /// IsForceLoadOnPlane during filtering and again for each row in Rows.
        /// </summary>
        private Point2D localValue;

        public PdfForceTables(IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork,
            PdfCanvasTableInitialize pdfCanvasTableInitialize,
            PdfCanvasTableHeader tableHeader)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.pdfCanvasTableInitialize = pdfCanvasTableInitialize;
            this.tableHeader = tableHeader;
        }

        /// <summary>
        /// The table is worth printing only if some point load is of type Force. This check ignores
        /// the in-plane threshold that Rows applies later.
        /// </summary>
        public override bool AnyContent()
        {
            return buildingSelector.Loads.Get.PointLoads()
                .Any(x => x.LoadType == LoadType.Force);
        }

        public override void ContextBeforeTable()
        {
            tableHeader.AddHeader(mechanicsLanguage.PointLoads.UppercaseFirst(), Context.LayerName);
        }

        /// <summary>
        /// The column order must match the cell order in Header and Rows: storey, optional element,
        /// x, y, arrow, value, and an optional image column for full-size format.
        /// </summary>
        public override ITableBuilder Columns()
        {
            IColumnBuilder initializeTable = pdfCanvasTableInitialize.InitializeTable(Context.LayerName);

            initializeTable.AddColumn().Width(40d).TextAlignment(HorizontalAlignment.Center);
            if (Context.IsElementConnectionVisible)
            {
                initializeTable.AddColumn().Width(50d).TextAlignment(HorizontalAlignment.Center);
            }

            // Duplicate(2) gives two 15-wide columns for x and y. The two 20-wide columns hold the
            // load arrow and its magnitude, which the Q header spans.
            initializeTable.AddColumn().Width(15d).Duplicate(2).AddColumn().Width(20d)
                .AddColumn().Width(20d);

            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                initializeTable.AddColumn().Width(10d);
            }

            Table = initializeTable.Build();

            return Table;
        }

        public override ITableBuilder Header()
        {
            Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();
            Table.AddTopLine();

            Table.AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Center).Build();
            if (Context.IsElementConnectionVisible)
            {
                Table.AddCell(elementTypesLanguage.Element).Build();
            }

            // The Excel export gets a one-row, two-cell array with the plain-text Q label in the
            // second cell, in place of the math-formatted header.
            string[,] overwriteExcelData = new string[1, 2];
            overwriteExcelData[0, 1] = "Q, kN";
            Table.AddCell("").AppendMath("x").Append(", m").Build().AddCell("").AppendMath("y").Append(", m").Build()
                .AddCell("").AppendMath("Q").Append(", kN").ColumnSpan(2).OverwriteValueInExcelExport(overwriteExcelData)
                .Build().HorizontalAlignment(HorizontalAlignment.Center);

            return Table.AddMidLine().HeaderComplete();
        }

        /// <summary>
        /// Each storey that has loads writes a storey cell spanning all of its rows. Each load then
        /// fills one row, or two rows when its vector has two components, in which case the Y part
        /// goes on the second row.
        /// </summary>
        public override ITableBuilder Rows()
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // OrderBy is stable, so loads with equal Y keep the X-then-Y order from
            // GetOrderedForces2D.
            List<Force2D> orderedForceList = GetOrderedForces2D().Where(force2D => IsForceLoadOnPlane(force2D.Force))
                .OrderBy(x => x.Location2D.Y).ToList();

            // The printed x and y are offsets from the minimum corner of this box. For example, a
            // load at X 12.5 with a minimum X of 2.5 prints as 10.
            BoundingBox2D bounds = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();

            bool first = true;
            foreach (var storey in unitOfWork.StoreyRepository.GetAll())
            {
                // Each load is matched to a storey through its Y value. A load whose elevation
                // maps to no storey GUID appears under no storey.
                List<Force2D> forceWithinStorey =
                    orderedForceList.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location2D.Y) == storey.Guid)
                        .ToList();

                if (forceWithinStorey.Any())
                {
                    // Every load adds one row, plus one more if it is not one-directional. For
                    // example, three loads where one has both X and Y parts give a span of 4.
                    int rowSpan = forceWithinStorey.Count;
                    foreach (var force2D in forceWithinStorey)
                    {
                        if (!SetLocalForceValue(force2D.Force).IsOneDirection(6))
                        {
                            rowSpan++;
                        }
                    }

                    // A separator line is drawn before every storey group except the first.
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        Table.AddLineBetween().StartIndex(0).ToLastColumn(0);
                    }

                    Table.AddCell(storey.Name).MaxWidth(40).RowSpan(rowSpan).VerticalAlignment(VerticalAlignment.Middle).Build();

                    foreach (var force2D in forceWithinStorey)
                    {
                        Point2D location = force2D.Location2D;
                        // This must be set before RowSpan, LoadArrow and FirstLoadValue run,
                        // because they all read the field.
                        localValue = SetLocalForceValue(force2D.Force);

                        if (Context.IsElementConnectionVisible)
                        {
                            Table.AddCell(GetElementName(force2D.Force.AssignedToElementGuid, buildingSelector)).RowSpan(RowSpan()).MaxWidth(50).TextAlignment(HorizontalAlignment.Center)
                                .Build();
                        }

                        // The element, x, y and image cells span two rows for two-component loads,
                        // which leaves only the arrow and value columns free on the second row.
                        Table.AddCell((location.X - bounds.MinimumPoint.X)).RowSpan(RowSpan()).TextAlignment(HorizontalAlignment.Right).Build().AddCell((location.Y - bounds.MinimumPoint.Y)).TextAlignment(HorizontalAlignment.Right).RowSpan(RowSpan()).Build();
                        // For a two-component vector such as (3, -4), this row shows the X part,
                        // 3. A one-directional vector shows its length instead.
                        Table = LoadArrow(Table).AddCell(Math.Abs(FirstLoadValue())).TextAlignment(HorizontalAlignment.Right).Build();

                        if (printFormat == PrintFormat.FullSizeFormat)
                        {
                            // The arrow target uses the untranslated location scaled by 10, not
                            // the bounding-box offsets printed in the x and y cells.
                            Table.AddCell(pdfBuilder.Add.Images().FontAwesomeRegular()
                                .ArrowAltCircleRightRegular().Color(Color.Red).Build()).Action
                                .AddArrow().ArrowTo(location.X * 10, location.Y * 10).ArrowLineStartLocation(LocationRectangle.LeftMiddle).Color(Color.Red).Build().RowSpan(RowSpan()).Build();
                        }

                        // This second row fills only the arrow and value columns, showing the Y
                        // part, for example a down arrow and 4 for (3, -4).
                        if (!localValue.IsOneDirection(6))
                        {
                            Table.AddCell(VerticalLoadArrow()).TextAlignment(HorizontalAlignment.Right)
                                .Build().AddCell(Math.Abs(localValue.Y)).TextAlignment(HorizontalAlignment.Right)
                                .Build();
                        }
                    }
                }
            }

            return Table;
        }

        /// <summary>
        /// Loads are sorted by X and then Y, each rounded to 2 decimals, so near-equal coordinates
        /// count as ties.
        /// </summary>
        private IEnumerable<Force2D> GetOrderedForces2D()
        {
            return buildingSelector.Loads.Get.PointLoads()
                .Where(x => x.LoadType == LoadType.Force).ToList()
                .Select(moment => new Force2D(moment, buildingSelector)).ToList()
                .OrderBy(x => x.Location2D.X.Round(2)).ThenBy(x => x.Location2D.Y.Round(2)).ToList();
        }

        /// <summary>
        /// Looks for the GUID first among shell FEM marks and then among bars on the plane. A bar
        /// match overrides a shell match, and an empty string is returned if neither matches.
        /// </summary>
        private static string GetElementName(Guid elementGuid, IElementTypeBuilder buildingSelector)
        {
            string name = "";

            IElementDefinition<ICoverMark> coverMark = buildingSelector.Shells().GetFEMMarks()
                .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (coverMark != null)
            {
                name = coverMark.Element.Name;
            }

            IElementDefinition<IBarLocationMark> rebar = buildingSelector.Bars().GetAllBarsOnPlane()
                .FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (rebar != null)
            {
                name = rebar.Element.Name;
            }

            return name;
        }

        /// <summary>
        /// A two-component load takes two rows, one for its X part and one for its Y part.
        /// </summary>
        private int RowSpan()
        {
            return !localValue.IsOneDirection(6) ? 2 : 1;
        }

        private double FirstLoadValue()
        {
            return !localValue.IsOneDirection(6) ? localValue.X : localValue.GetLength();
        }

        /// <summary>
        /// Pairs a point load with its placement transformed into 2D by the building quaternion, so
        /// the sort and storey grouping run on plane coordinates.
        /// </summary>
        private class Force2D
        {
            public Force2D(IPointLoad force, IDataSelector buildingSelector)
            {
                Force = force;
                Location2D = force.Placement.TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            }

            public IPointLoad Force { get; }
            public Point2D Location2D { get; }
        }

        /// <summary>
        /// Overwrites localValue as a side effect. The threshold is 10 to the minus decimal
        /// rounding, for example 0.01 when rounding is 2.
        /// </summary>
        private bool IsForceLoadOnPlane(IPointLoad pointLoad)
        {
            localValue = SetLocalForceValue(pointLoad);
            return Math.Abs(localValue.GetLength()) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding());
        }

        private Point2D SetLocalForceValue(IPointLoad pointLoad)
        {
            return pointLoad.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion());
        }


        /// <summary>
        /// A vertical arrow is chosen when the X part is below 0.01 in size, otherwise a horizontal
        /// arrow.
        /// </summary>
        private ITableBuilder LoadArrow(ITableBuilder tableBuilder)
        {
            IBlockElement vector = Math.Abs(localValue.X) < Math.Pow(10, -2) ? VerticalLoadArrow() : HorizontalLoadArrow();
            return tableBuilder.AddCell(vector).TextAlignment(HorizontalAlignment.Right).Build();
        }

        /// <summary>
        /// A positive X gives a right arrow. Zero or a negative X gives a left arrow.
        /// </summary>
        private IBlockElement HorizontalLoadArrow()
        {
            return 0 < localValue.X
                ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight().Build().Build()
                : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft().Build().Build();
        }

        /// <summary>
        /// A positive Y gives an up arrow. Zero or a negative Y gives a down arrow.
        /// </summary>
        private IBlockElement VerticalLoadArrow()
        {
            return 0 < localValue.Y
                ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp().Build().Build()
                : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown().Build().Build();
        }
    }
}
