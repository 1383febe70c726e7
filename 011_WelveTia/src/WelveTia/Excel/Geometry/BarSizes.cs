/*
 * Builds a table of bar size rows for the selected bars. AddToWorkSheet resets the row list and
 * fills it by looking up each Guid among the beam-column, fictitious and truss elements. It then
 * inserts the list as a table named after the sheet at the given cell, applies the headers and
 * widens the columns to fit.
 */
using ClosedXML.Excel;
using Domain.Services.Element;
using WelveTia.Excel.Geometry.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Excel.Geometry
{
    public class BarSizes : IWorkSheetBuilder
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        
        /// <summary>
        /// Rebuilt on each AddToWorkSheet call, so rows from an earlier sheet are not carried into
        /// the next table.
        /// </summary>
        private IList<BarSizeExcel> bars;

        public BarSizes(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int columnIndex, IEnumerable<Guid> barGuids)
        {
            bars = new List<BarSizeExcel>();

            AddBar(barGuids);

            var excel = new BarSizeExcel();

            var table = ws.Cell(rowIndex, columnIndex).InsertTable(bars, ws.Name);

            excel.SetHeaders(table);

            ws.Columns().AdjustToContents();
        }

        private void AddBar(IEnumerable<Guid> barGuids)
        {
            var barElements = elementJoinedMarkService.GetBeamColumnElements().Select(x => x.CastElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>()).ToList();

            barElements.AddRange(elementJoinedMarkService.GetFictitiousBarElements());
            barElements.AddRange(elementJoinedMarkService.GetTrussElements());

            foreach (var guid in barGuids)
            {
                // First throws InvalidOperationException when a Guid matches none of the gathered
                // elements, and a Guid given twice yields two identical rows.
                var bar = barElements.First(x => x.Element.Guid == guid);
                bars.Add(new BarSizeExcel(bar));
            }
        }
    }
}
