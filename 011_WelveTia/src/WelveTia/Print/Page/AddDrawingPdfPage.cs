/*
 * Adds one PDF page for a drawing, taking paper size and orientation mode from the stored print
 * settings. CreateScaledPage first works out a canvas scale that fits the drawing inside the
 * configured paper minus the document margins. It applies that scale and then passes the scaled
 * canvas size to CreatePage, which reads the orientation mode again and adds the matching kind of
 * page. GetCanvasScaling finds a scale by measuring the canvas at scale 1 and at scale 2. Scales
 * are capped at 1, so a drawing can be shrunk but is never enlarged.
 */
using System;

using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.File;
using WelveTia.Print.Drawing.PaperSize;

using FluentPDF.Common;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Enum;
using FluentPDF.Common.Size;
using FluentPDF.Breaking.NewPage.BestFit;

namespace WelveTia.Print.Page
{
    public class AddDrawingPdfPage
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly PdfPaperSizeConverter paperSizeConverter;

        public AddDrawingPdfPage(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfPaperSizeConverter paperSizeConverter)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.paperSizeConverter = paperSizeConverter;
        }

        public void CreatePage(double contentWidth, double contentHeight)
        {
            // The stored orientation mode decides which page builder is used; the content size
            // only matters for the two best-fit modes.
            switch (this.unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization())
            {
                case PaperOrientation.Landscape:
                case PaperOrientation.Portrait:
                    this.LockedSize();
                    break;
                case PaperOrientation.BestFittedSmallestPaperSize:
                    // The library picks the smallest page that holds the content, but never one
                    // larger than the configured paper size.
                    this.pdfBuilder.Add.Page().NewBestFitPage().Width(contentWidth).Height(contentHeight).SetMaximumPaperSize(this.PdfPaperSize()).AddPage();
                    break;
                case PaperOrientation.PaperOrientationBestFitted:
                    // The paper size is fixed by settings, and only the orientation is chosen from
                    // the content's width and height.
                    this.pdfBuilder.Add.Page().NewPage(this.PdfPaperSize()).BestFitOrientation(contentWidth, contentHeight);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void CreateScaledPage(ICanvasBuilderFacade canvas)
        {
            // The builder's document must be an iText Document, or this cast throws
            // InvalidCastException.
            var document = new DocumentMargin((iText.Layout.Document)pdfBuilder.Document);
            var drawingSize = paperSizeConverter.GetPaperSize();
            // The rotated copy is taken before margins are removed, so each list loses its own
            // margins on the swapped axes. For example, paper [210, 297] becomes rotated [297,
            // 210]; with left+right margins of 20 and top+bottom of 30, the areas become [190,
            // 267] and [277, 180].
            var drawingSizeRotated = new List<double> { drawingSize[1], drawingSize[0] };
            drawingSize[0] -= document.GetLeftMargin() + document.GetRightMargin();
            drawingSize[1] -= document.GetTopMargin() + document.GetBottomMargin();
            drawingSizeRotated[0] -= document.GetLeftMargin() + document.GetRightMargin();
            drawingSizeRotated[1] -= document.GetTopMargin() + document.GetBottomMargin();

            PdfPoint currentSize;
            double scalingFactor;

            switch (this.unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization())
            {
                case PaperOrientation.PaperOrientationBestFitted:
                case PaperOrientation.BestFittedSmallestPaperSize:
                    double scalingFactorPortrait = this.GetCanvasScaling(canvas, drawingSize);
                    double scalingFactorLandscape = this.GetCanvasScaling(canvas, drawingSizeRotated);
                    // The larger factor belongs to whichever orientation lets the drawing be
                    // bigger; the check below confirms that it really fits.
                    scalingFactor = Math.Max(scalingFactorPortrait, scalingFactorLandscape);

                    // This scale is applied only as a trial, to measure the resulting canvas.
                    canvas.Scaling().ScaleAtBuild(Math.Min(1, scalingFactor));
                    currentSize = canvas.GetCurrentCanvasSize(true);

                    // A canvas wider than it is tall is compared against the rotated area, and any
                    // other canvas against the upright area.
                    var sizeToSubtract = currentSize.X > currentSize.Y ? drawingSizeRotated : drawingSize;
                    // With 1% tolerance, a trial canvas that still overflows its area falls back
                    // to the smaller of the two factors.
                    if (currentSize.X > sizeToSubtract[0] * 1.01 || currentSize.Y > sizeToSubtract[1] * 1.01)
                    {
                        scalingFactor = Math.Min(scalingFactorPortrait, scalingFactorLandscape);
                    }


                    break;
                case PaperOrientation.Landscape:
                    scalingFactor = this.GetCanvasScaling(canvas, drawingSizeRotated);
                    break;
                case PaperOrientation.Portrait:
                    scalingFactor = this.GetCanvasScaling(canvas, drawingSize);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The final scale, capped at 1, is applied again because GetCanvasScaling and the
            // trial above left the canvas at other scales; the measured size then drives the page
            // creation.
            canvas.Scaling().ScaleAtBuild(Math.Min(1, scalingFactor));
            currentSize = canvas.GetCurrentCanvasSize(true);
            this.CreatePage(currentSize.X, currentSize.Y);
        }

        private void LockedSize()
        {
            // The page is created at the configured paper size first, and its orientation is set
            // afterwards.
            IOrientationBestFitBuilder<IPdfBuilder> page = this.pdfBuilder.Add.Page().NewPage(this.PdfPaperSize());
            switch (this.unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization())
            {
                case PaperOrientation.Landscape:
                    page.IsLandScape();
                    break;
                case PaperOrientation.Portrait:
                    page.IsPortrait();
                    break;
                // Only Landscape and Portrait reach here from CreatePage, so any other value means
                // the settings changed between reads.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps the settings paper size to the PDF library's enum; sizes other than A0 to A4 throw.
        /// </summary>
        private FluentPDF.Enum.PaperSize PdfPaperSize()
        {
            switch (this.unitOfWork.PrintSettingsRepository.GetDrawingPaperSize())
            {
                case Domain.DataTransferObject.Enums.PaperSize.A4:
                    return FluentPDF.Enum.PaperSize.A4;
                case Domain.DataTransferObject.Enums.PaperSize.A3:
                    return FluentPDF.Enum.PaperSize.A3;
                case Domain.DataTransferObject.Enums.PaperSize.A2:
                    return FluentPDF.Enum.PaperSize.A2;
                case Domain.DataTransferObject.Enums.PaperSize.A1:
                    return FluentPDF.Enum.PaperSize.A1;
                case Domain.DataTransferObject.Enums.PaperSize.A0:
                    return FluentPDF.Enum.PaperSize.A0;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private double GetCanvasScaling(ICanvasBuilderFacade canvas, IList<double> drawingSize)
        {
            // These calls rescale the canvas as a side effect, so the caller must set its own
            // scale afterwards. The canvas size is treated as linear in the scale: size(s) = base
            // + s × increase.
            PdfPoint canvasSizeAt1X = canvas.Scaling().ScaleAtBuild(1d).GetCurrentCanvasSize(true);
            PdfPoint canvasSizeAt2X = canvas.Scaling().ScaleAtBuild(2d).GetCurrentCanvasSize(true);
            PdfPoint perUnitSizeIncrease = new PdfPoint(canvasSizeAt2X.X, canvasSizeAt2X.Y).Subtract(canvasSizeAt1X).Round(3);
            // The base is the size at 1 minus one increase, so it is the part of the canvas that
            // does not grow with scale.
            PdfPoint sizeBase = new PdfPoint(canvasSizeAt1X.X, canvasSizeAt1X.Y).Subtract(perUnitSizeIncrease).Round(3);
            // The line solves base + s × increase = available width. For example, a width of 120
            // at scale 1 and 220 at scale 2 gives increase 100 and base 20, so an available width
            // of 190 gives s = 1.7.
            double scalingX = (drawingSize[0] - sizeBase.X) / perUnitSizeIncrease.X;
            double scalingY = (drawingSize[1] - sizeBase.Y) / perUnitSizeIncrease.Y;
            // When an axis does not grow with scale and its base already exceeds the space, the
            // division yields negative infinity. Turning that into positive infinity lets the
            // other axis decide the Min.
            this.CheckForInfinity(ref scalingX);
            this.CheckForInfinity(ref scalingY);
            // The smaller axis factor wins so that both axes fit, and the result never drops below
            // 0.01.
            return Math.Max(0.01, Math.Min(scalingX, scalingY));
        }

        private void CheckForInfinity(ref double scaling)
        {
            if (double.IsNegativeInfinity(scaling))
            {
                scaling = double.PositiveInfinity;
            }
        }
    }
}
