/*
 * Writes bar geometry onto an Excel worksheet by passing the sheet, the start cell and the bar
 * Guids straight to a BarSizes builder, which does all the work.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;

namespace WelveTia.Excel.Geometry
{
    public class BarGeometryExcel
    {
        private readonly BarSizes barSizes;

        public BarGeometryExcel(BarSizes barSizes)
        {
            this.barSizes = barSizes;
        }

        public void Geometry(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> barGuids)
        {
            barSizes.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, barGuids);
        }
    }
}
