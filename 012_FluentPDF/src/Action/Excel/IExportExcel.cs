/*
 * Popup placement calls chain on the export. Either ArrayToExport overload ends the chain; one
 * takes a 2-D array and the other a JavaScript array string, and both take two layer names.
 */
using FluentPDF.Common;

namespace FluentPDF.Action.Excel
{
    public interface IExportExcel<out TBuilder>
    {
        IExportExcel<TBuilder> PopupOffset(PdfPoint point);
        IExportExcel<TBuilder> PopupToLeft();
        TBuilder ArrayToExport(string[,] array, string layer, string excelLayer);
        TBuilder ArrayToExport(string javascriptArray, string layer, string excelLayer);
    }
}
