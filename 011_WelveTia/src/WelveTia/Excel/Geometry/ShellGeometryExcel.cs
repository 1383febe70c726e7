/*
 * Writes shell geometry onto a worksheet through two builders. OuterGeometry hands the sheet,
 * start cell and shell Guids to ShellSizes, and Holes hands the same arguments to ShellHoles; the
 * class holds no state besides these two builders.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;

namespace WelveTia.Excel.Geometry
{
    public class ShellGeometryExcel
    {
        private readonly ShellSizes shellSizes;
        private readonly ShellHoles shellHoles;

        public ShellGeometryExcel(ShellHoles shellHoles, ShellSizes shellSizes)
        {
            this.shellHoles = shellHoles;
            this.shellSizes = shellSizes;
        }

        public void OuterGeometry(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            shellSizes.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, shellGuids);
        }

        public void Holes(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
        {
            shellHoles.AddToWorkSheet(ws, inputRowIndex, inputColumnIndex, shellGuids);
        }
    }
}
