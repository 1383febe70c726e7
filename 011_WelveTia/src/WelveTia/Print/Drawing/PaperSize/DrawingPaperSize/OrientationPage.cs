/*
 * Adds a page of the configured drawing paper size whose orientation is fixed by the Portrait or
 * Landscape setting rather than by the content. The setting is read once and used both for the
 * check and for the switch.
 */
using System;
using Common.Geometry;
using Domain.UnitOfWork;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class OrientationPage : IDrawingPaperSize
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IPdfBuilder _pdfBuilder;
        private readonly PdfPaperSizeConverter _paperSizeConverter;

        public OrientationPage(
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
            // Only Portrait and Landscape pass. Best-fitted values throw before a page is created,
            // so the switch below only ever sees these two.
            if (!(paperOrientationOptimization == Domain.DataTransferObject.Enums.PaperOrientation.Portrait ||
                  paperOrientationOptimization == Domain.DataTransferObject.Enums.PaperOrientation.Landscape))
            {
                throw new Exception("Not valid format");
            }

            var page = _pdfBuilder.Add.Page().NewPage(_paperSizeConverter.GetPdfDrawingPaperSize());
            // The page is created at full paper size first, and its direction is then set on the
            // returned page object.
            switch (paperOrientationOptimization)
            {
                case Domain.DataTransferObject.Enums.PaperOrientation.Portrait:
                    page.IsPortrait();
                    break;
                case Domain.DataTransferObject.Enums.PaperOrientation.Landscape:
                    page.IsLandScape();
                    break;
            }
        }
    }
}
