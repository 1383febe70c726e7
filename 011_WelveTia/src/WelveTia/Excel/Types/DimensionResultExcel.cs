/*
 * Builds a worksheet table of shell edge results. For each selected guid it finds the FEM shell
 * element, asks ShellResultExcel for that shell's LineResultExcel rows, inserts the whole list as
 * a table at the given cell, and then replaces the generated headers with the captions from
 * LineResultExcel.SetHeaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace WelveTia.Excel.Types 
{
    public class DimensionResultExcel : IWorkSheetBuilder
    {
        private readonly ShellResultExcel shellResultExcel;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        private IElementDefinition<ICoverMark> shell;
        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();

        public DimensionResultExcel(
            ShellResultExcel shellResultExcel,
            IElementJoinedMarkService elementJoinedMarkService)
        {
            this.shellResultExcel = shellResultExcel;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> selection)
        {
            AddResults(selection);
            // InsertTable creates columns from the row type's properties, and SetHeaders then
            // overwrites their captions by position.
            var table = ws.Cell(inputRowIndex, inputColumnIndex).InsertTable(excelList, ws.Name);
            new LineResultExcel().SetHeaders(table);
            ws.Columns().AdjustToContents();
        }

        private void AddResults(IEnumerable<Guid> elementGuids)
        {
            // Clearing first stops rows from an earlier call from building up.
            excelList.Clear();
            foreach (var guid in elementGuids)
            {
                // If the guid does not belong to a FEM shell, FirstOrDefault returns null and that
                // null is passed on to GetResults.
                shell = elementJoinedMarkService.GetFEMShellElements().FirstOrDefault(x => x.Element.Guid == guid);
                excelList.AddRange(shellResultExcel.GetResults(shell));
            }
        }
    }
}
