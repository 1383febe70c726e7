/*
 * Chooses a paper size and orientation for a new page from a content size. Width then Height
 * record the content size, and the optional setters fix orientation and a maximum paper size.
 * AddPage adds the document margins, derives orientation when none was set, and scans the
 * PaperSize values from the configured minimum upward. It picks the first size that fits, or the
 * maximum, and adds the page through the page builder.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.File;
using Enum = FluentPDF.Enum;

namespace FluentPDF.Breaking.NewPage.BestFit
{
    public sealed class BestFitPage : IBestFitPage, IWidthBuilder<IHeightBuilder<IBestFitPage>>, IHeightBuilder<IBestFitPage>
    {
        private readonly iTextBuilder textBuilder;
        private bool isOrientationSet;
        private bool isLandScape;
        /// <summary>
        /// The scan returns this value as soon as it reaches it, so it caps the search and is also
        /// the fallback.
        /// </summary>
        private Enum.PaperSize maximumPaperSize;
        private double contentWidth;
        private double contentHeight;
        private double totalWidth;
        private double totalHeight;

        public BestFitPage(iTextBuilder textBuilder)
        {
            this.textBuilder = textBuilder;
        }

        public IBestFitPage SetMaximumPaperSize(Enum.PaperSize inputMaximumPaperSize)
        {
            maximumPaperSize = inputMaximumPaperSize;
            return this;
        }

        public IBestFitPage IsLandScape()
        {
            isOrientationSet = true;
            isLandScape = true;
            return this;
        }

        public IBestFitPage IsPortrait()
        {
            isOrientationSet = true;
            isLandScape = false;
            return this;
        }

        public IPdfBuilder AddPage()
        {
            var currentDocument = textBuilder.Document;
            // The margins are divided by Conversion.PointToMillimeter before being added, putting
            // them in the same units as the stored content size.
            totalWidth = contentWidth + (currentDocument.GetLeftMargin() + currentDocument.GetRightMargin()) /
                Conversion.PointToMillimeter;
            totalHeight = contentHeight + (currentDocument.GetBottomMargin() + currentDocument.GetTopMargin()) /
                Conversion.PointToMillimeter;
            SetOrientation();
            var bestPageSize = GetBestPageSize();
            var orientationBestFitBuilder = textBuilder.Add.Page().NewPage(bestPageSize);
            if (isLandScape)
            {
                orientationBestFitBuilder.IsLandScape();
            }
            else
            {
                orientationBestFitBuilder.IsPortrait();
            }

            return textBuilder;
        }

        public IHeightBuilder<IBestFitPage> Width(double width)
        {
            contentWidth = width;
            return this;
        }

        public IBestFitPage Height(double height)
        {
            contentHeight = height;
            return this;
        }

        /// <summary>
        /// An explicit IsLandScape or IsPortrait wins. Otherwise landscape is chosen only when the
        /// total height is less than the total width, so a square stays portrait.
        /// </summary>
        private void SetOrientation()
        {
            if (isOrientationSet) return;
            if (totalHeight < totalWidth) isLandScape = true;
        }

        /// <summary>
        /// Enum.GetValues yields values in ascending order, so sizes are tried from the smallest
        /// allowed upward. Landscape swaps the two entries. For example, entries [210, 297] in
        /// landscape give height 210 and width 297. Content of 250 by 150 then fits.
        /// </summary>
        private Enum.PaperSize GetBestPageSize()
        {
            var minimum = textBuilder.Settings.Sizes.GetMinimumPaperSize();
            var papersizes = (Enum.PaperSize[]) System.Enum.GetValues(typeof(Enum.PaperSize));
            foreach (var papersize in papersizes)
            {
                if (papersize < minimum) continue;
                if (papersize == maximumPaperSize) return maximumPaperSize;
                var paperSize = Conversion.GetPaperSize(papersize);
                var heightPaper = isLandScape ? paperSize[0] : paperSize[1];
                // Height is checked first, and a paper that is too low is skipped without reading
                // its width.
                if (!(heightPaper >= totalHeight)) continue;
                var widthPaper = isLandScape ? paperSize[1] : paperSize[0];
                if (widthPaper >= totalWidth)
                {
                    return papersize;
                }
            }

            return maximumPaperSize;
        }
    }
}
