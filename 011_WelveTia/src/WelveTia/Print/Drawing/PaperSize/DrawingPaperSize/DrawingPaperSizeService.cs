/*
 * Chooses how a drawing page is added from the paper orientation setting and hands the call to one
 * of three page strategies that share the IDrawingPaperSize contract. Each AddPage call rereads
 * the setting, so a change applies from the next page on.
 */
using System;
using Common.Geometry;
using Domain.UnitOfWork;

namespace WelveTia.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class DrawingPaperSizeService : IDrawingPaperSize
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly BestFittedPage _bestFittedPage;
        private readonly BestFittedOrientationPage _bestFittedOrientationPage;
        private readonly OrientationPage _orientationPage;

        public DrawingPaperSizeService(
            IUnitOfWork unitOfWork,
            BestFittedPage bestFittedPage,
            BestFittedOrientationPage bestFittedOrientationPage,
            OrientationPage orientationPage)
        {
            _unitOfWork = unitOfWork;
            _bestFittedPage = bestFittedPage;
            _bestFittedOrientationPage = bestFittedOrientationPage;
            _orientationPage = orientationPage;
        }

        public void AddPage(Point2D contentSize)
        {
            var paperOrientationOptimization = _unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization();

            // BestFittedSmallestPaperSize uses the page sized to the content, and
            // PaperOrientationBestFitted lets the builder turn fixed-size paper. Portrait and
            // Landscape both go to OrientationPage, which reads the setting again to pick the
            // direction.
            switch (paperOrientationOptimization)
            {
                case Domain.DataTransferObject.Enums.PaperOrientation.BestFittedSmallestPaperSize:
                    _bestFittedPage.AddPage(contentSize);
                    break;
                case Domain.DataTransferObject.Enums.PaperOrientation.PaperOrientationBestFitted:
                    _bestFittedOrientationPage.AddPage(contentSize);
                    break;
                case Domain.DataTransferObject.Enums.PaperOrientation.Portrait:
                    _orientationPage.AddPage(contentSize);
                    break;
                case Domain.DataTransferObject.Enums.PaperOrientation.Landscape:
                    _orientationPage.AddPage(contentSize);
                    break;
                // Any other orientation value throws here, before any page is added.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
