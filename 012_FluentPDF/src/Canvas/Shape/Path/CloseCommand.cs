/*
 * Marks where a path is closed. It has no geometry, so its corners and end point are null and
 * every transform and scale call does nothing; Create only emits ClosePath on the canvas builder's
 * PdfCanvas.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class CloseCommand : IPathCommand
    {
        private readonly CanvasBuilder canvasBuilder;

        public CloseCommand(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
        }

        /// <summary>
        /// Null stands for "no corner", so any code that folds corners across a path must skip or
        /// tolerate this value.
        /// </summary>
        public PdfPoint LeftLowerCorner()
        {
            return null;
        }

        public PdfPoint RightTopCorner()
        {
            return null;
        }

        public IPathCommand Translate(double inputX, double inputY)
        {
            return this;
        }

        public IPathCommand Translate(PdfPoint offset)
        {
            return this;
        }

        public IPathCommand Rotate(double rotationAngle)
        {
            return this;
        }

        public void Create()
        {
            canvasBuilder.PdfCanvas.ClosePath();
        }

        public void FinishDrawing()
        {
        }

        public PdfPoint GetEndPoint()
        {
            return null;
        }

        public void Scale(double scalingFactor)
        {
        }

        public void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }
    }
}
