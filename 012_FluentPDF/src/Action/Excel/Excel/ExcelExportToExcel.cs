/*
 * Declares both sides of the Excel export. IBoxExcelExport is what ExcelTableExport reads from its
 * owner: column count, width, layer name, canvas, PDF builder, and the builder to hand back.
 * IExcelTableExport is the public fluent chain, where the popup, bookmark and header calls return
 * the chain and either corner call ends it.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.File;
using FluentPDF.Text.Sections;
using iText.Layout.Element;

namespace FluentPDF.Action.Excel.Excel
{
    internal interface IBoxExcelExport<TBuilder>
    {
        int ColumnSize();
        ExcelTableExport<TBuilder> ExcelExport { get; set; }
        IPdfBuilder PdfBuilder { get; }
        string LayerName { get; }
        CanvasBuilder Canvas { get; }

        double GetWidth();
        TBuilder GetBuilder();
    }

    public interface IExcelTableExport<out TBuilder>
    {
        TBuilder LeftTopCorner();
        TBuilder RightTopCorner();

        IExcelTableExport<TBuilder> PopupOffset(PdfPoint point);

        IExcelTableExport<TBuilder> PopupToLeft();

        IExcelTableExport<TBuilder> AddBookmarkLocation();

        IExcelTableExport<TBuilder> AddHeaderRow(string[] headerRow);
        IExcelTableExport<TBuilder> AddHeaderRow(List<string> headerRow);
    }
}
