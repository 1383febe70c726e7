/*
 * Fills a worksheet with a table of the line loads assigned to the selected elements. The method
 * called decides whether these are ordinary line loads or cover line loads. Each load becomes a
 * LineLoadExcelData object, the list of these is inserted as a table, SetHeaders renames its
 * header cells, and each object then adds its tooltips to the sheet. When no load is found, the
 * worksheet is deleted from its workbook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork;
using WelveTia.Excel.Loads;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Domain.UnitOfWork.Repository.Loads;

namespace WelveTia.Excel.Types
{
    public class LineLoadsExcel
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// This list is reused across calls. Each public method clears it first so that loads from
        /// an earlier sheet are not written again.
        /// </summary>
        private readonly List<LineLoadExcelData> lineLoadsExcel = new List<LineLoadExcelData>();

        public LineLoadsExcel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddLineLoadsToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            lineLoadsExcel.Clear();
            IEnumerable<ILineLoad3D> lineLoads3D = unitOfWork.LineLoadRepository.GetLoadsAssignedToElements(selection);
            AddResults(lineLoads3D, inputRowIndex, inputColumnIndex);
            // Inserts the list as a table whose header row is inputRowIndex. The data starts on
            // the next row, which matches the rows handed out in AddResults.
            var table = ws.Cell(inputRowIndex, inputColumnIndex).InsertTable(lineLoadsExcel, ws.Name);
            SetHeaders(table);
            ws.Columns().AdjustToContents();
            foreach (var lineLoadExcelData in lineLoadsExcel)
            {
                lineLoadExcelData.AddToolTips(ws);
            }
            // The table is built even when it is empty, but the sheet is then deleted, so the
            // caller's ws no longer belongs to the workbook.
            if(lineLoadsExcel.Any()) return;
            ws.Workbook.Worksheets.Delete(ws.Name);
        }

        /// <summary>
        /// Same steps as AddLineLoadsToWorkSheet, but the loads come from the cover line load
        /// repository.
        /// </summary>
        public void AddCoverLineLoadsToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            lineLoadsExcel.Clear();
            IEnumerable<ILineLoad3D> lineLoads3D = unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(selection);
            AddResults(lineLoads3D, inputRowIndex, inputColumnIndex);
            var table = ws.Cell(inputRowIndex, inputColumnIndex).InsertTable(lineLoadsExcel, ws.Name);
            SetHeaders(table);
            ws.Columns().AdjustToContents();
            foreach (var lineLoadExcelData in lineLoadsExcel)
            {
                lineLoadExcelData.AddToolTips(ws);
            }
            if (lineLoadsExcel.Any()) return;
            ws.Workbook.Worksheets.Delete(ws.Name);
        }

        private void AddResults(IEnumerable<ILineLoad3D> lineLoads, int inputRowIndex, int inputColumnIndex)
        {
            // Data rows start one below the header row, and each item is given the worksheet row
            // it will occupy: a header on row 2 puts the first load on row 3.
            int rowIndex = inputRowIndex + 1;
            foreach (var lineLoad in lineLoads)
            {
                lineLoadsExcel.Add(new LineLoadExcelData(lineLoad, rowIndex, inputColumnIndex));
                rowIndex++;
            }
        }

        public void SetHeaders(IXLTable table)
        {
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();
            var geometryLanguage = new GeometryLanguage();

            // Header cells are numbered from 1 within the table and overwrite the captions
            // InsertTable took from the data. The ?? "" keeps a header cell from receiving null.
            table.HeadersRow().Cell(1).Value = $"{mechanicsLanguage.Force.UppercaseFirst()} Guid";
            table.HeadersRow().Cell(2).Value = mechanicsLanguage.LoadCase.UppercaseFirst() ?? "";
            table.HeadersRow().Cell(3).Value = elementTypesLanguage.Element.UppercaseFirst() ?? "";
            table.HeadersRow().Cell(4).Value = defaultLanguage.Type.UppercaseFirst() ?? "";
            SetSubscriptRowHeader(table, 5, "xd");
            SetSubscriptRowHeader(table, 6, "yd");
            SetSubscriptRowHeader(table, 7, "zd");
            table.HeadersRow().Cell(8).Value = $"{geometryLanguage.Start.UppercaseFirst()} {defaultLanguage.Value}";
            table.HeadersRow().Cell(9).Value = $"{geometryLanguage.End.UppercaseFirst()} {defaultLanguage.Value}";
            table.HeadersRow().Cell(10).Value = $"{mechanicsLanguage.Resultant.UppercaseFirst()}";
            SetSubscriptRowHeaderUnit(table, 11, "x1");
            SetSubscriptRowHeaderUnit(table, 12, "y1");
            SetSubscriptRowHeaderUnit(table, 13, "z1");
            SetSubscriptRowHeaderUnit(table, 14, "x2");
            SetSubscriptRowHeaderUnit(table, 15, "y2");
            SetSubscriptRowHeaderUnit(table, 16, "z2");
            table.HeadersRow().Cell(17).Value = $"{geometryLanguage.Length.UppercaseFirst()} [m]";
        }

        /// <summary>
        /// Writes, for example, "x1 [m]" and raises only the character at index 1: Substring(1)
        /// sets superscript from there on, and Substring(2) puts the rest back to baseline.
        /// </summary>
        private void SetSubscriptRowHeaderUnit(IXLTable table, int columnIndex, string headerPoint)
        {
            var cell = table.HeadersRow().Cell(columnIndex);
            cell.Value = $"{headerPoint} [m]";
            cell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Superscript;
            cell.GetRichText().Substring(2).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
        }

        /// <summary>
        /// Raises every character from index 1 on, such as the d in "xd".
        /// </summary>
        private void SetSubscriptRowHeader(IXLTable table, int columnIndex, string headerPoint)
        {
            var cell = table.HeadersRow().Cell(columnIndex);
            cell.Value = $"{headerPoint}";
            cell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Superscript;
        }
    }
}
