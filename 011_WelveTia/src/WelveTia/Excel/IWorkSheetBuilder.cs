/*
 * Writes into a ClosedXML worksheet at a given row and column for the given shells.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;

namespace WelveTia.Excel
{
  public interface IWorkSheetBuilder
  {
    void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids);
  }
}
