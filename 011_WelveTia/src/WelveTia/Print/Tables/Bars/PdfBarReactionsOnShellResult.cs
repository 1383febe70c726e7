/*
 * Builds a PDF table of bar reactions at points on shells, grouped by storey and then by shell.
 * Create reads every bar shell result and stops if there are none; otherwise it writes a section
 * title, converts the results to per-point rows and hands them to CreateBarReactionTable. That
 * method gets its columns and header from TableHeaderBuilder and then fills one row per point with
 * coordinates, force and moment values and direction arrows. The print format, read from the
 * settings repository several times, picks between continuing the current canvas (A4) and placing
 * the table on a new A3 landscape page (full size). The layer name stored by Create is reused by
 * the title and the table, so Create must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Storey;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Common.ExtensionMethods;
using Common.Geometry;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using PaperSize = FluentPDF.Enum.PaperSize;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.Interface;
using MoreLinq;
using WelveTia.Items.Reactions;
using iText.Layout.Element;
using Common.Language.Architecture;
using Common.Language.Default;

namespace WelveTia.Print.Tables.Bars
{
    public class PdfBarReactionsOnShellResult
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PointResultsShellSelector pointResultsShellSelector;
        /// <summary>
        /// Localized text sources for the title and the header labels.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();

        /// <summary>
        /// Scratch results written only by IsForceLoadOnPlane: the in-plane force and the moment
        /// about Z of the last reaction it checked.
        /// </summary>
        private Point2D force;
        private double moment;
        private string tableLayerName;

        public PdfBarReactionsOnShellResult(
            IUnitOfWork unitOfWork,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PointResultsShellSelector pointResultsShellSelector)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pointResultsShellSelector = pointResultsShellSelector;
        }

        /// <summary>
        ///     Creates a pdf table of bar reactions at points on shell
        /// </summary>
        public void Create(string layerName = "")
        {
            // Kept in a field because TableHeaderBuilder also places the table on this layer.
            tableLayerName = layerName;

            // With no results, nothing is added to the PDF, not even the title.
            List<IBarShellResult> allBarReactionResult = buildingSelector.GetReactions.GetAllBarShellResults().ToList();
            if (!allBarReactionResult.Any()) return;

            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            
            // For full size, a fresh A3 landscape page with a canvas and a shape at the origin is
            // opened before the title, so the title and table land on that page.
            if (printFormat == PrintFormat.FullSizeFormat)
                pdfBuilder.Add.Page()
                    .NewPage(PaperSize.A3)
                    .IsLandScape()
                    .Add.Canvas()
                    .HereAt(0)
                    .AddShape()
                    .MoveTo(0, 0)
                    .Build();

            // The title sits 10 units below the last placed element, anchored at its top-left
            // corner.
            pdfBuilder.ContinueCanvas()
                .AddSection()
                .SectionType(SectionType.SubSection)
                .InsertionPoint()
                .RelativeToLast()
                .Offset(0, -10)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(printingLanguage.BeamReactionsOnPlane)
                .VerticalAlignment(VerticalAlignment.Top)
                .AddToLayer(tableLayerName)
                .Build();

            // The conversion yields one row per point, and each row keeps its shell, force, moment
            // and connected bars.
            List<PointResultsShell> barReactions2D = pointResultsShellSelector.Convert(allBarReactionResult).ToList();
            CreateBarReactionTable(barReactions2D);
        }

        /// <summary>
        ///     Checks if the reaction has in-plane force or moment components.
        /// </summary>
        /// <param name="reaction"></param>
        /// <returns></returns>
        private bool IsForceLoadOnPlane(ILineResult reaction)
        {
            // The building rotation is undone so the reaction is expressed in the building's own
            // axes before its components are read.
            var inverseBuildingQuaternion = buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse();
            ILineResult transformedLine = reaction?.Rotate(inverseBuildingQuaternion);
            // A null reaction gives a null line through the null-conditional call, so it counts as
            // not loaded.
            if (transformedLine == null)
                return false;
            // Only the X and Y force and the Z moment are kept; they are stored in the fields as a
            // side effect.
            force = new Point2D(transformedLine.Force.X, transformedLine.Force.Y);
            moment = transformedLine.Moment.Z;
            // The threshold is one unit of the last printed decimal: with 2 decimals it is 0.01,
            // so a force length of 0.004 and a moment of 0.003 return false.
            return Math.Max(Math.Abs(force.GetLength()), Math.Abs(moment)) >
                   Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding());
        }

        /// <summary>
        ///     Create a table of Bar reactions
        /// </summary>
        private void CreateBarReactionTable(IList<PointResultsShell> barReactions2D)
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // Printed coordinates are measured from the minimum corner of the building's 2D
            // bounding box, excluding anchorage, despite the variable name.
            Point2D barGeometricCenter = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint;

            ITableBuilder tableBuilder = TableHeaderBuilder();
            // The table is exportable to Excel and gets a bookmark at its top-left corner.
            tableBuilder.AddExcelExport().AddBookmarkLocation().LeftTopCorner();
            // Used to put a separator line before every storey group except the first.
            var isFirstStorey = true;
            foreach (IStorey storey in unitOfWork.StoreyRepository.GetAll())
            {
                List<PointResultsShell> relatedBarReactions2D =
                    barReactions2D.Where(x => x.GetStoreyGuid() == storey.Guid).ToList();
                // Storeys without rows get no group at all, so the storey order follows the
                // repository's order.
                if (!relatedBarReactions2D.Any())
                    continue;

                if (isFirstStorey)
                    isFirstStorey = false;
                else
                    tableBuilder.AddLineBetween().StartIndex(0).ToLastColumn();
                // The storey name spans all rows of that storey; later rows in the group add no
                // cell for this column.
                tableBuilder.AddCell(storey.Name).MaxWidth(40).RowSpan(relatedBarReactions2D.Count).VerticalAlignment(VerticalAlignment.Middle)
                    .TextAlignment(HorizontalAlignment.Left).Build();

                Guid barGuid = Guid.Empty;
                // Rows are sorted by the shell's minimum point, lowest Y first and then lowest X,
                // so the table reads bottom to top and left to right within a storey.
                foreach (PointResultsShell barReaction in relatedBarReactions2D.OrderBy(x => x.Shell.GetMinimumPoint2D().Y)
                    .ThenBy(y => y.Shell.GetMinimumPoint2D().X).ThenBy(z => z.Shell.Element.Guid))
                {
                    // A change of Guid starts a new shell group; the first row of a storey always
                    // does, because barGuid is reset to Guid.Empty per storey.
                    if (barReaction.Shell.Element.Guid != barGuid)
                    {
                        if (barGuid != Guid.Empty)
                            tableBuilder.AddLineBetween().StartIndex(1).ToLastColumn();

                        // The row span counts rows of this storey with the same element Guid,
                        // and a new group starts on a change of element Guid. Sorting by Guid
                        // after minimum Y then X keeps the rows of one shell adjacent.
                        var barCount = relatedBarReactions2D.Count(x => x.Shell.Element.Guid == barReaction.Shell.Element.Guid);
                        tableBuilder.AddCell(barReaction.Shell.Element.Name).MaxWidth(30)
                            .RowSpan(barCount).VerticalAlignment(VerticalAlignment.Middle).Build();
                    }

                    // All bars connected at the point share one cell, separated by commas.
                    tableBuilder.AddCell(string.Join(", ", barReaction.GetConnectedBarNames())).MaxWidth(30).Build();

                    // The placement is rotated into the building plane and shifted by the
                    // bounding-box corner, so both coordinates are relative to that corner.
                    Point2D point2D = barReaction.Force.Placement
                        .TransformToPoint2D(buildingSelector.Location.Get.Quaternion()).Subtract(barGeometricCenter);

                    tableBuilder.AddCell(point2D.X).Build()
                        .AddCell(point2D.Y).Build();

                    // Excel overwrite for a zero cell that spans two columns: only the second slot
                    // is set to "0", so the value lands in the value column, not the arrow column.
                    string[,] overwriteExcel = new string[1, 2];
                    overwriteExcel[0, 1] = "0";
                    // The force is rotated by the building quaternion into 2D components.
                    Point2D forceLoad2D = barReaction.Force.GetRotatedLoad2D(buildingSelector.Location.Get.Quaternion(), 3);


                    // Each component fills two columns, an arrow for the sign and the absolute
                    // value, or one zero cell spanning both when it rounds to zero. Example with 2
                    // decimals: 0.008 prints as 0, and -1.5 prints as a left arrow and 1.5.
                    if (Math.Abs(forceLoad2D.X) >
                        Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        tableBuilder.AddCell(HorizontalLoadArrow(forceLoad2D.X)).Build()
                            .AddCell(Math.Abs(forceLoad2D.X)).Build();
                    else
                        tableBuilder.AddCell(0).ColumnSpan(2).OverwriteValueInExcelExport(overwriteExcel).Build();


                    if (Math.Abs(forceLoad2D.Y) >
                        Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        tableBuilder.AddCell(VerticalLoadArrow(forceLoad2D.Y)).Build()
                            .AddCell(Math.Abs(forceLoad2D.Y)).Build();
                    else
                        tableBuilder.AddCell(0).ColumnSpan(2).OverwriteValueInExcelExport(overwriteExcel).Build();

                    // The moment follows the same arrow-plus-magnitude or zero-span rule as the
                    // force components.
                    var momentValue = barReaction.Moment.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion());
                    if (Math.Abs(momentValue) >
                        Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
                        tableBuilder.AddCell(MomentArrow(momentValue)).Build()
                            .AddCell(Math.Abs(momentValue)).Build();
                    else
                        tableBuilder.AddCell(0).ColumnSpan(2).OverwriteValueInExcelExport(overwriteExcel).Build();

                    // Only A4 output gets an extra column with a clickable icon that draws an
                    // arrow to the point.
                    if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                    {
                        // This point is not shifted by the bounding-box corner, and the arrow
                        // target is scaled by 10.
                        point2D = barReaction.Force.Placement.TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
                        tableBuilder.AddCell(
                            pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Color(Color.Blue)
                                .Build()).Action
                            .AddArrow().ArrowTo(point2D.X * 10, point2D.Y * 10).ArrowLineStartLocation(LocationRectangle.LeftMiddle)
                            .Color(Color.Blue).Build().Build();
                    }

                    // Remembered so the next row can tell whether it belongs to the same shell.
                    barGuid = barReaction.Shell.Element.Guid;
                }
            }

            // A4 tables stay on the continued canvas, while full-size tables are also placed on
            // the document at the current position.
            switch (printFormat)
            {
                case PrintFormat.A4Format:
                    tableBuilder.AddBottomLine().Build();
                    break;
                case PrintFormat.FullSizeFormat:
                    tableBuilder.AddBottomLine()
                    .AddToDocumentHere();
                    break;
                default:
                    // Any print format other than these two is rejected.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private ITableBuilder TableHeaderBuilder()
        {
            var printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            IColumnBuilder columnBuilder;

            switch (printFormat)
            {
                case PrintFormat.A4Format:
                    // On A4 the table continues the current canvas, 4 units below the last
                    // element.
                    columnBuilder = pdfBuilder.ContinueCanvas()
                        .AddTable()
                        .InsertionPoint()
                        .RelativeToLast()
                        .Offset(0, -4)
                        .RectanglePosition(LocationRectangle.LeftTop)
                        .AddToLayer(tableLayerName);
                    break;
                case PrintFormat.FullSizeFormat:
                    // The canvas is measured before it is built, then the page cursor is moved
                    // down by its height plus 4. This keeps the standalone table from overlapping
                    // the title canvas.
                    var currentCanvasSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize(true);
                    pdfBuilder.ContinueCanvas().Build();
                    pdfBuilder.Set.CursorPositionPage(0, pdfBuilder.Get.YCursorPositionPage() - currentCanvasSize.Y - 4);
                    columnBuilder = pdfBuilder.Add.Table()
                        .AddToLayer(tableLayerName);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Column order must match the cells added per row: storey, shell, names, x and y, then
            // an arrow and value pair for Qx, Qy and M.
            columnBuilder
                .AddColumn().Width(40)
                .AddColumn().Width(30)
                .AddColumn().Width(30)
                .AddColumn().Width(18)
                .Duplicate(2)
                .AddColumn().Width(8)
                .AddColumn().Width(20)
                .AddColumn().Width(8)
                .AddColumn().Width(20)
                .AddColumn().Width(8)
                .AddColumn().Width(20);


            // This extra column holds the A4 arrow cell added in each row.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                columnBuilder.AddColumn()
                    .Width(10);


            // The header cells use math formatting, so plain-text labels are given for the Excel
            // export in the second slot of each two-column span.
            string[,] xForce = new string[1, 2];
            xForce[0, 1] = "Qx, kN";

            string[,] yForce = new string[1, 2];
            yForce[0, 1] = "Qy, kN";

            string[,] moment = new string[1, 2];
            moment[0, 1] = "M, kNm";


            return columnBuilder
                .Build()
                .AddTopLine()
                .AddCell(architectureLanguage.Storey.UppercaseFirst()).TextAlignment(HorizontalAlignment.Left)
                .Build()
                .AddCell(elementTypesLanguage.Shell.UppercaseFirst())
                .Build()
                .AddCell(defaultLanguage.Name.UppercaseFirst())
                .Build()
                .AddCell("").AppendMath("x").Append(", m")
                .Build()
                .AddCell("").AppendMath("y").Append(", m")
                .Build()
                .AddCell("").AppendMath("Q").AppendMathSubscript("x").Append(", kN").OverwriteValueInExcelExport(xForce)
                .ColumnSpan(2)
                .Build()
                .AddCell("").AppendMath("Q").AppendMathSubscript("y").Append(", kN").OverwriteValueInExcelExport(yForce)
                .ColumnSpan(2)
                .Build()
                .AddCell("").AppendMath("M").Append(", kNm").OverwriteValueInExcelExport(moment)
                .ColumnSpan(2)
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Left)
                .AddMidLine()
                .HeaderComplete();
        }

        private IBlockElement HorizontalLoadArrow(double forceXDirectionValue)
        {
            // Positive values point right and all others point left, so this is only called for
            // values already above the zero threshold.
            return forceXDirectionValue > 0
                ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltRight().Build().Build()
                : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltLeft().Build().Build();
        }

        private IBlockElement VerticalLoadArrow(double forceYDirectionValue)
        {
            // Positive is up, otherwise down.
            return forceYDirectionValue > 0
                ? pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltUp().Build().Build()
                : pdfBuilder.Add.Images().FontAwesomeSolid().LongArrowAltDown().Build().Build();
        }

        private IBlockElement MomentArrow(double momentValue)
        {
            // A positive moment shows a counterclockwise icon and any other value shows a
            // clockwise icon.
            return momentValue > 0
                ? pdfBuilder.Add.Images().ModernUI().TransformRotateCounterclockwise().Size(FontSize.Scriptsize).Build().Build()
                : pdfBuilder.Add.Images().ModernUI().TransformRotateClockwise().Size(FontSize.Scriptsize)
                    .Build().Build();
        }
    }
}
