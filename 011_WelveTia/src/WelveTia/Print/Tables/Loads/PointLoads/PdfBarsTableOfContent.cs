/*
 * Lays out a per-storey table of bar elements for the PDF output, with an Excel export, giving
 * each bar's name, icon, storey, grid line and six internal force and moment values. Columns must
 * run first because it assigns the shared Table field that Header, FillRowsByStorey and
 * AddForceValues all write to. Header then writes two heading rows. FillRowsByStorey adds data
 * cells in the same left-to-right order as those headings, so each value lands under its label.
 */
using PREFAB.Print.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.File;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Mark.Bars;
using PREFAB.Print.Tables.Bars.TableOfContent;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Services.Element;
using Domain.Models.Dimension;
using Domain.UnitOfWork;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Storey;
using static Common.ExtensionMethods.ExtensionMethods;
using FluentPDF.Enum;

namespace WelveTia.Print.Tables.Loads.PointLoads
{
    public class PdfBarsTableOfContent : BarTableOfContentBase
    {
        public PdfBarsTableOfContent(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfIcons pdfIcons, PdfCanvasColumns pdfCanvasColumns, PdfCanvasBeams pdfCanvasBeams)
            : base(pdfBuilder, unitOfWork, pdfIcons, pdfCanvasColumns, pdfCanvasBeams)
        { }

        /// <summary>
        /// Sets column widths from five settings, with DuplicateBuild(6) applied before the table
        /// alignment. The heading spans in Header (2, 2 and 6) add up to ten columns, and every
        /// data row must fill all of them.
        /// </summary>
        public override FluentPDF.Table.ITableBuilder Columns()
        {
            Table = pdfBuilder.Add.Table()
                .AddColumn().Width(50).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .AddColumn().Width(12)
                .AddColumn().Width(50).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .AddColumn().Width(28)
                .AddColumn().Width(20)
                .DuplicateBuild(6)
                .HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Left);

            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Header()
        {
            // Turns on the Excel export and a bookmark for the table before any heading or row is
            // written.
            Table.AddExcelExport()
                .AddBookmarkLocation()
                .LeftTopCorner();

            // The first row groups the columns: element cells span 2, location cells 2 and force
            // cells 6. Each AddLineBetween underlines one group, and the last runs from index 4 to
            // the final column. The second row names each column. OverwriteValueInExcelExport
            // gives the spreadsheet plain text such as "Vy, kN" in place of the math-formatted
            // text, and the grid line's name in place of its icon.
            Table
                .AddTopLine()
                    .AddCell(pdfBuilder.Add.Text(buildingElementsLanguage.Element.UppercaseFirst() + " " + defaultLanguage.Information)
                        .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build())
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                        .ColumnSpan(2).Build()
                    .AddCell(pdfBuilder.Add.Text(geometryLanguage.Location.UppercaseFirst() + " " + defaultLanguage.Information)
                        .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build())
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                        .ColumnSpan(2).Build()
                    .AddCell(pdfBuilder.Add.Text(printingLanguage.BarElementsTableOfTextHeader)
                        .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build())
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                        .ColumnSpan(6).Build()
                    .AddLineBetween().StartIndex(0).EndIndex(1)
                    .AddLineBetween().StartIndex(2).EndIndex(3)
                    .AddLineBetween().StartIndex(4).ToLastColumn()

            .AddCell(pdfBuilder.Add.Text((defaultLanguage.Name).UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst()).Build()
            .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(pdfIcons.BeamIcon.GetNameReference()).Width(6).Height(6).HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build())
                .Build()
            .AddCell(pdfBuilder.Add.Text(architectureLanguage.Storey.UppercaseFirst()).TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport(architectureLanguage.Storey.UppercaseFirst()).Build()

             .AddCell(pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(pdfIcons.GridLineGridIcon.GetNameReference()).Width(6).Height(6).HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .OverwriteValueInExcelExport(architectureLanguage.GridLine.UppercaseFirst()).Build()
             .AddCell(pdfBuilder.Add.Text().AppendMath("N").Append(" kN").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("N, kN").Build()
            .AddCell(pdfBuilder.Add.Text().AppendMath("V").AppendMathSubscript("y").Append(" kN").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("Vy, kN").Build()
            .AddCell(pdfBuilder.Add.Text().AppendMath("V").AppendMathSubscript("z").Append(" kN").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("Vz, kN").Build()

            .AddCell(pdfBuilder.Add.Text().AppendMath("M").AppendMathSubscript("x").Append(" kNm").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("Mx, kNm").Build()
            .AddCell(pdfBuilder.Add.Text().AppendMath("M").AppendMathSubscript("y").Append(" kNm").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("My, kNm").Build()
            .AddCell(pdfBuilder.Add.Text().AppendMath("M").AppendMathSubscript("z").Append(" kNm").TextStyle.Bold().Return().Build())
                .OverwriteValueInExcelExport("Mz, kNm").Build()

            .AddMidLine()
        .HeaderComplete()
    ;

            return Table;
        }

        /// <summary>
        /// Adds nothing when the list is empty, not even the storey details. Otherwise cells go per
        /// element in header order: name, icon, storey, grid line, then the six forces. A left-out
        /// cell would shift every later value into the wrong column.
        /// </summary>
        protected override void FillRowsByStorey(List<IElementDefinition<IBarLocationMark>> elementsOnStorey)
        {
            bool firstIteration = true;
            foreach (var element in elementsOnStorey)
            {
                IElement iElement = element.Element;

                // Row span 1, since each bar takes a single row in this table.
                commonBarTableService.AddElementName(Table, iElement, 1);

                IBarMark iBarMark = unitOfWork.BarRepository.Get(iElement.MarkGuid);
                // A bar whose mark isn't found still needs its icon position filled, so one cell
                // is skipped rather than left out.
                if (iBarMark == null)
                {
                    Table.SkipCells(1);
                }
                else
                {
                    commonBarTableService.AddElementImage(Table, pdfBuilder, iBarMark, iElement.Guid, 1);
                }

                Guid storeyGuid = iElement.Storey;
                IStorey istorey = unitOfWork.StoreyRepository.Get(storeyGuid);

                // Storey details are written only with the first element and are passed the
                // element count (five bars give 5), so one storey entry stands for all of the
                // storey's rows.
                if (firstIteration)
                {
                    firstIteration = false;
                    AddStoreyInformation(istorey.Name, elementsOnStorey.Count, istorey.Guid);
                }
                // The grid-line cell spans one row, like the name and icon cells.
                GridLine(element, 1);

                AddForceValues(iElement.Guid);
            }
        }

        /// <summary>
        /// Skips exactly one cell, because every cell in this table spans a single row.
        /// </summary>
        protected override void SkipCell()
        {
            Table.SkipCells(1);
        }

        protected override void AddForceValues(Guid elementGuid)
        {
            // Every FEM result for the element is loaded once, and the same list feeds all six
            // cell writes.
            List<IFEMResult> forceValues = unitOfWork.BarResultRepository.GetAllResultOnElement(elementGuid).ToList();

            // Order matches the header: ForceX under N, ForceY under Vy and ForceZ under Vz.
            AddLoadCombinationCellValue(forceValues, ForceType.ForceX, true, true, Color.Red);
            AddLoadCombinationCellValue(forceValues, ForceType.ForceY, true, true, Color.Red);
            AddLoadCombinationCellValue(forceValues, ForceType.ForceZ, true, true, Color.Red);

            // MomentX, MomentY and MomentZ fill the Mx, My and Mz columns.
            AddLoadCombinationCellValue(forceValues, ForceType.MomentX, true, true, Color.Red);
            AddLoadCombinationCellValue(forceValues, ForceType.MomentY, true, true, Color.Red);
            AddLoadCombinationCellValue(forceValues, ForceType.MomentZ, true, true, Color.Red);
        }
    }
}
