/*
 * Puts an elevation drawing on a scaled page built from the canvas, then adds the reaction tables.
 * When the print format is A4, the tables start on a new landscape A4 page.
 */
using Common.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using Domain.Models;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using PaperSize = FluentPDF.Enum.PaperSize;
using FluentPDF.File;
using WelveTia.Print.Page;
using WelveTia.Print.Tables;

namespace WelveTia.Print.StoreyReactionInformation
{
    public class PdfElevationReactionPageA4 : IPdfElevationReactions
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly AddDrawingPdfPage addDrawingPdfPage;
        private readonly PdfReactionTable pdfReactionTable;

        public PdfElevationReactionPageA4(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, AddDrawingPdfPage addDrawingPdfPage,
            PdfReactionTable pdfReactionTable)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.addDrawingPdfPage = addDrawingPdfPage;
            this.pdfReactionTable = pdfReactionTable;
        }

        public void CreatePage(ICanvasBuilderFacade canvas)
        {
            // The page is created from the canvas before the canvas is built, so the drawing lands
            // on that page.
            addDrawingPdfPage.CreateScaledPage(canvas);
            canvas.Build();
            // In any other format no page is added here, so the tables follow directly after the
            // drawing.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                pdfBuilder.Add.Page()
                    .NewPage(PaperSize.A4)
                    .IsLandScape();
            }

            pdfReactionTable.CreateTables();
        }
    }
}
