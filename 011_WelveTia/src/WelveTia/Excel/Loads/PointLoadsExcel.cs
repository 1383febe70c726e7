/*
 * Writes the point loads, or cover point loads, attached to the selected elements onto a worksheet
 * as a table. Both public methods clear the shared row list, fetch loads from their own repository
 * and wrap each load as PointLoadExcelData together with its target row. AddData then inserts the
 * table, sets localized headers, sizes the columns and adds the cell comments, and it deletes the
 * worksheet when no load was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.ElementTypes;
using Domain.UnitOfWork;

namespace WelveTia.Excel.Loads
{
    public class PointLoadsExcel
    {
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Reused across calls and cleared at the start of each public method, so only the loads
        /// from the latest call reach the table.
        /// </summary>
        private readonly List<PointLoadExcelData> pointLoadsExcel = new List<PointLoadExcelData>();

        public PointLoadsExcel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void AddPointLoadsToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            pointLoadsExcel.Clear();

            var pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(selection);

            AddResults(pointLoads, inputRowIndex, inputColumnIndex);

            AddData(ws, inputRowIndex, inputColumnIndex);
        }

        public void AddCoverPointLoadsToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            pointLoadsExcel.Clear();

            var pointLoads = unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(selection);

            AddResults(pointLoads, inputRowIndex, inputColumnIndex);

            AddData(ws, inputRowIndex, inputColumnIndex);
        }

        private void AddResults(IEnumerable<Domain.Models.Dimension.Loads.PointLoad.IPointLoad> pointLoads, int inputRowIndex, int inputColumnIndex)
        {
            // Data rows start one below inputRowIndex because the table header takes that row; for
            // example, input row 3 puts the first load on row 4 and the second on row 5.
            var rowIndex = inputRowIndex + 1;

            foreach (var pointLoad in pointLoads)
            {
                pointLoadsExcel.Add(new PointLoadExcelData(pointLoad, rowIndex, inputColumnIndex));

                rowIndex++;
            }
        }

        private void AddData(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex)
        {
            // Each row's comments are added only after the table exists, because AddToolTips
            // targets the cells that InsertTable has just filled.
            var table = ws.Cell(inputRowIndex, inputColumnIndex).InsertTable(pointLoadsExcel, ws.Name);

            SetHeaders(table);

            ws.Columns().AdjustToContents();

            foreach (var dataExcel in pointLoadsExcel)
            {
                dataExcel.AddToolTips(ws);
            }

            // With no loads the sheet is removed from the workbook, so the caller's ws no longer
            // belongs to it afterwards.
            if(pointLoadsExcel.Any()) { return; }

            ws.Workbook.Worksheets.Delete(ws.Name);
        }

        public void SetHeaders(IXLTable table)
        {
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();

            table.HeadersRow().Cell(1).Value = mechanicsLanguage.Force.UppercaseFirst() + " Guid";
            table.HeadersRow().Cell(2).Value = mechanicsLanguage.LoadCase.UppercaseFirst() ?? "";
            table.HeadersRow().Cell(3).Value = elementTypesLanguage.Element.UppercaseFirst() ?? "";
            table.HeadersRow().Cell(4).Value = defaultLanguage.Type.UppercaseFirst() ?? "";

            SetSubscriptRowHeader(table, 5, "xd");
            SetSubscriptRowHeader(table, 6, "yd");
            SetSubscriptRowHeader(table, 7, "zd");

            table.HeadersRow().Cell(8).Value = mechanicsLanguage.Resultant.UppercaseFirst() ?? "";
            // Columns 9 to 11 hold the placement coordinates of the load.
            table.HeadersRow().Cell(9).Value = "x";
            table.HeadersRow().Cell(10).Value = "y";
            table.HeadersRow().Cell(11).Value = "z";
        }

        private void SetSubscriptRowHeader(IXLTable table, int columnIndex, string headerPoint)
        {
            var cell = table.HeadersRow().Cell(columnIndex);
            cell.Value = headerPoint ?? "";
            // Every character after the first is made subscript, so "xd" displays as x with a
            // subscript d.
            cell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript;
        }
    }
}
