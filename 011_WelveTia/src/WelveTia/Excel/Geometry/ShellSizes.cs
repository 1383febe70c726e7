/*
 * Writes a single table of shell outer sizes to a worksheet at the given cell. It holds one
 * ShellSizeExcel row per requested Guid, in the order given, and the table is named after the
 * worksheet. Localized headers are written after the table is inserted.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using WelveTia.Excel.Geometry.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces.Geometry;

namespace WelveTia.Excel.Geometry
{
   public class ShellSizes : IWorkSheetBuilder
   {
      private readonly IElementJoinedMarkService elementJoinedMarkService;
      private IList<ShellSizeExcel> shells;

      public ShellSizes(IElementJoinedMarkService elementJoinedMarkService)
      {
         this.elementJoinedMarkService = elementJoinedMarkService;
      }

      public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int columnIndex, IEnumerable<Guid> shellGuids)
      {
         shells = new List<ShellSizeExcel>();

         AddShellOuterBound(shellGuids);
         
         ShellSizeExcel shellSizeExcel = new ShellSizeExcel() ;
         var table = ws.Cell(rowIndex, columnIndex).InsertTable(shells, ws.Name);
         shellSizeExcel.SetHeaders(table);
         ws.Columns().AdjustToContents();
      }

      private void AddShellOuterBound(IEnumerable<Guid> shellGuids)
      {
         // Shell elements are fetched once and then searched for each Guid. A repeated Guid gives
         // a repeated row, and a Guid with no matching shell makes First throw.
         var elements = elementJoinedMarkService.GetShellElements().ToList();
         foreach (var guid in shellGuids)
         {
            var shell = elements.First(x => x.Element.Guid == guid);
            shells.Add(new ShellSizeExcel(shell));
         }
      }
   }
}
