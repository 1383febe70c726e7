/*
 * Records a scaling choice through a fluent chain and applies it when Scale runs. ScaleAtBuild,
 * ScaleAtBuildExceptFontSize and ScaleToSizeAtBuild only store a factor or target size and a
 * ScaleType, while ScaleAdded and ScaleAddedExceptFontSize scale the canvas objects and no-overlap
 * groups immediately. Scale first lets every canvas object apply its own scaling, then dispatches
 * on the stored type and, unless it is None, raises canvasBuilder.RecalculatePoints.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using System.Linq;

namespace FluentPDF.Canvas.Scaling
{
    internal sealed class ScaleCanvasBuilder : IScaleCanvasBuilder, IScaleLimit
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly CanvasBuilder canvasBuilder;
        /// <summary>
        /// Factor used by Scale for Everything and EverythingExceptFontSize; it stays 1 until a
        /// ScaleAtBuild method sets it.
        /// </summary>
        private double scaling = 1;
        private ScaleType scaleType;
        private PdfPoint scaleToSize;
        private double maxScalingLimit;
        private double minScalingLimit;

        internal ScaleCanvasBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.canvasBuilder = canvasBuilder;
        }

        /// <summary>
        /// The limits are reset to the whole double range on every call, so MaximumScaleSize and
        /// MinimumScaleSize only take effect when chained after this.
        /// </summary>
        public IScaleLimit ScaleToSizeAtBuild(double width, double height)
        {
            scaleToSize = new PdfPoint(width, height);
            scaleType = ScaleType.EverythingToSize;
            maxScalingLimit = double.MaxValue;
            minScalingLimit = double.MinValue;
            return this;
        }

        public IScaleLimit MaximumScaleSize(double max)
        {
            maxScalingLimit = max;
            return this;
        }

        public IScaleLimit MinimumScaleSize(double min)
        {
            minScalingLimit = min;
            return this;
        }

        public ICanvasBuilderFacade ScaleAtBuild(double scalingFactor)
        {
            scaling = scalingFactor;
            scaleType = ScaleType.Everything;
            return canvasBuilder;
        }

        public ICanvasBuilderFacade ScaleAtBuildExceptFontSize(double scalingFactor)
        {
            scaling = scalingFactor;
            scaleType = ScaleType.EverythingExceptFontSize;
            return canvasBuilder;
        }

        public ICanvasBuilderFacade ScaleAdded(double scalingFactor, bool everything = false)
        {
            // Factors within 10^-4 of 1 change nothing, and the settings updates below are skipped
            // as well.
            if (Math.Abs(scalingFactor - 1) < Math.Pow(10, -4))
            {
                return canvasBuilder;
            }

            // The point-force and line-load size limits in the shared settings are multiplied too;
            // the except-font-size variant leaves them unchanged.
            pdfBuilder.Settings.Sizes.SetMinimumPointForceSize(pdfBuilder.Settings.Sizes.GetMinimumPointForceSize() *
                                                               scalingFactor);
            pdfBuilder.Settings.Sizes.SetMaximumPointForceSize(pdfBuilder.Settings.Sizes.GetMaximumPointForceSize() *
                                                               scalingFactor);
            pdfBuilder.Settings.Sizes.SetMinimumLineLoadSize(pdfBuilder.Settings.Sizes.GetMinimumLineLoadSize() *
                                                             scalingFactor);
            pdfBuilder.Settings.Sizes.SetMaximumLineLoadSize(pdfBuilder.Settings.Sizes.GetMaximumLineLoadSize() *
                                                             scalingFactor);
            // With everything false, objects excluded from global scaling keep their size; the
            // to-size path passes true so the whole drawing is scaled.
            foreach (var arrowObject in canvasBuilder.CanvasObjects.Where(x => (everything || !x.IsExcludeFromGlobalScaling())))
            {
                arrowObject.ScaleEverything(scalingFactor);
            }

            canvasBuilder.NoOverLapGroups.Scale(scalingFactor);
            return canvasBuilder;
        }

        public ICanvasBuilderFacade ScaleAddedExceptFontSize(double scalingFactor)
        {
            if (Math.Abs(scalingFactor - 1) < Math.Pow(10, -4))
            {
                return canvasBuilder;
            }

            foreach (var arrowObject in canvasBuilder.CanvasObjects.Where(x => ( !x.IsExcludeFromGlobalScaling())))
            {
                arrowObject.ScaleEverythingExceptFontSize(scalingFactor);
            }

            canvasBuilder.NoOverLapGroups.Scale(scalingFactor);
            return canvasBuilder;
        }

        public ICanvasBuilderFacade Build()
        {
            return canvasBuilder;
        }


        public void Scale()
        {
            // Each object's own scaling runs before the switch, even when scaleType is None.
            canvasBuilder.CanvasObjects.ForEach(x => x.ScaleCanvasObject());
            switch (scaleType)
            {
                case ScaleType.None:
                    // None returns before RecalculatePoints is raised.
                    return;
                case ScaleType.Everything:
                    ScaleAdded(scaling);
                    break;
                case ScaleType.EverythingExceptFontSize:
                    ScaleAddedExceptFontSize(scaling);
                    break;
                case ScaleType.EverythingToSize:
                    // The factor comes from the current canvas extent and scaleToSize, then is
                    // clamped: a computed 3 with limits 0.5 and 2 becomes 2. The maximum is
                    // applied last, so it wins if the minimum exceeds it.
                    var currentSize = GetCurrentCanvasSizeNoScale();
                    double calculatedScale = currentSize.GetScaleFactor(this.scaleToSize);
                    calculatedScale = Math.Max(minScalingLimit, calculatedScale);
                    calculatedScale = Math.Min(maxScalingLimit, calculatedScale);
                    ScaleAdded(calculatedScale, true);
                    break;
                default:
                    throw new Exception($"Scaling type is not valid for {scaleType}");
            }

            canvasBuilder.RecalculatePoints++;
        }

        private PdfPoint GetCurrentCanvasSizeNoScale(bool includeStructureObjects = true)
        {
            return canvasBuilder.RightTopCorner(includeStructureObjects)
                .Translate(canvasBuilder.LeftLowerCorner(includeStructureObjects));
        }


        /// <summary>
        /// Runs Scale with 1 / scaling (2 becomes 0.5), then restores the stored factor; the
        /// to-size factor is computed from the canvas, not from scaling, so it is not inverted.
        /// </summary>
        public void ScaleInverse()
        {
            double store = scaling;
            scaling = 1 / scaling;
            Scale();
            scaling = store;
        }
    }
}
