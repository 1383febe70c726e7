/*
 * Starts the table that follows a heading and returns its column builder on the given layer. In
 * full-size format the table is added inside the current canvas, 4 units below the last element.
 * In A4 format the canvas is closed, the page cursor is moved below it, and the table is added on
 * the page itself. Any other format value throws ArgumentOutOfRangeException.
 */
using System;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Table.Column;
using FluentPDF.Table.Layer;
using FluentPDF.Table.Interface;

namespace PREFAB.Print.Tables
{
    public class PdfCanvasTableInitialize
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly IPdfBuilder pdfBuilder;


        public PdfCanvasTableInitialize(IUnitOfWork unitOfWork, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.pdfBuilder = pdfBuilder;
        }


        public IColumnBuilder InitializeTable(string layerName)
        {
            IColumnAddLayerBuilder column;

            switch (unitOfWork.PrintSettingsRepository.GetPrintFormat())
            {
                case Domain.DataTransferObject.Enums.PrintFormat.FullSizeFormat:
                    column = pdfBuilder.ContinueCanvas().AddTable().InsertionPoint().RelativeToLast().Offset(0, -4).RectanglePosition(FluentPDF.Enum.LocationRectangle.LeftTop);
                    break;
                case Domain.DataTransferObject.Enums.PrintFormat.A4Format:
                    // The size is read before Build closes the canvas, because its height decides
                    // how far down the page cursor has to move.
                    PdfPoint canvasSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize(true);
                    pdfBuilder.ContinueCanvas().Build();
                    // X is reset to 0 and Y drops by the canvas height plus a 4 unit gap; for
                    // example, a cursor at 500 with a canvas 30 high moves to 466.
                    pdfBuilder.Set.CursorPositionPage(0, 
                        pdfBuilder.Get.YCursorPositionPage() - canvasSize.Y - 4);

                    column = pdfBuilder.Add.Table();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return column.AddToLayer(layerName);
        }
    }
}
