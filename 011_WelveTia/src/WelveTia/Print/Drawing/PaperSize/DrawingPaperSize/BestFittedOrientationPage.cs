/*
 * Adds one PDF page of the configured drawing paper size and lets the PDF builder turn it to fit
 * the content. The paper size comes from PdfPaperSizeConverter, and the orientation setting is
 * read here only to check that it is allowed.
 */
using System;
using Common.Geometry;
using Domain.UnitOfWork;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class BestFittedOrientationPage : IDrawingPaperSize
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IPdfBuilder _pdfBuilder;
        private readonly PdfPaperSizeConverter _paperSizeConverter;

        public BestFittedOrientationPage(
            IUnitOfWork unitOfWork,
            IPdfBuilder pdfBuilder,
            PdfPaperSizeConverter paperSizeConverter)
        {
            _unitOfWork = unitOfWork;
            _pdfBuilder = pdfBuilder;
            _paperSizeConverter = paperSizeConverter;
        }

        public void AddPage(Point2D contentSize)
        {
            var paperOrientationOptimization = _unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();
            // Best-fitted orientation passes, and so do plain Portrait and Landscape, so a direct
            // call still orients the page by content size under either of those.
            // BestFittedSmallestPaperSize and any other value throw.
            if (!(paperOrientationOptimization == Domain.DataTransferObject.Enums.PaperOrientation.PaperOrientationBestFitted ||
                  paperOrientationOptimization == Domain.DataTransferObject.Enums.PaperOrientation.Portrait ||
                  paperOrientationOptimization == Domain.DataTransferObject.Enums.PaperOrientation.Landscape))
            {
                throw new Exception("Not valid format");
            }

            // The content's X and Y are passed as the two extents that BestFitOrientation fits
            // against the paper.
            _pdfBuilder.Add.Page()
                .NewPage(_paperSizeConverter.GetPdfDrawingPaperSize())
                .BestFitOrientation(contentSize.X, contentSize.Y);
        }
    }
}
