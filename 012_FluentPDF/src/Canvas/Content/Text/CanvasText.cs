/*
 * Draws possibly multi-line text straight onto the layer's iText PdfCanvas. It can rotate the text
 * about its location, and it aligns each line on its own. Bold and outline styles are made with a
 * fill-and-stroke text rendering mode. GetSize estimates the text's extent using the same font,
 * size and line spacing that Create uses.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.Text;
using FluentPDF.Common;
using FluentPDF.Text.Style;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;

namespace FluentPDF.Canvas.Content.Text
{
    internal sealed class CanvasText : IBoundingBox, IFluentInterface
    {
        private readonly HorizontalAlignment textAlignment;
        private readonly double? angle;
        private readonly TextStyle textStyle;
        private readonly PdfFont font = Fonts.Regular;
        private readonly PdfCanvas pdfCanvas;
        private readonly PdfPoint textLocation;
        private readonly string text;


        internal CanvasText( TextStyle textStyle, CanvasObject canvasObject, PdfPoint textLocation, string text,
          HorizontalAlignment textAlignment, double? angle = null )
        {

            this.textStyle = textStyle;

            // The canvas is fetched from the layer service at construction time, not when Create
            // runs.
            pdfCanvas = canvasObject.GetLayerService().GetPdfCanvas();

            this.textLocation = textLocation;
            this.text = text;

            this.textAlignment = textAlignment;
            this.angle = angle;
        }

        internal void Create()
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // Splitting on both Environment.NewLine and "\n" breaks lines on either "\r\n" or
            // "\n".
            var textAll = text.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);

            // SaveState and the closing RestoreState keep the rotation matrix and style settings
            // from leaking into later drawing.
            pdfCanvas.SaveState();

            if (angle.HasValue)
            {
                var transformationMatrix =
                  AffineTransform.GetRotateInstance((float) angle, textLocation.X, textLocation.Y);
                pdfCanvas.ConcatMatrix(transformationMatrix);
            }

            pdfCanvas.BeginText();

            SetStyle();

            var lineIndex = 0;
            var italicUnderLining = textStyle.IsItalic ? 0.23f : 0;
            foreach (var textString in textAll)
            {
                // Lines go downward from the top in steps of 1.5 × size, so the last line sits on
                // textLocation.Y. For example, 3 lines at size 10 with Y = 100 are placed at 130,
                // 115 and 100.
                var textLocationHeight = textLocation.Y + (textAll.Length - 1 - lineIndex) * textStyle.Size * 1.5f;
                // An italic style puts a 0.23 shear into the text matrix, which slants the glyphs.
                // Resetting the matrix on each line keeps lines independent of one another.
                pdfCanvas.SetTextMatrix(1f, 0f, italicUnderLining, 1f, (float) textLocation.X, (float) textLocationHeight);
                // Right alignment shifts the line left by its full width, and center alignment
                // shifts it by half the width.
                if (textAlignment == HorizontalAlignment.Right)
                {
                    pdfCanvas.MoveText(-GetTextWidth(textString), 0);
                }

                if (textAlignment == HorizontalAlignment.Center)
                {
                    pdfCanvas.MoveText(-GetTextWidth(textString) / 2, 0);
                }

                pdfCanvas.ShowText(textString);

                pdfCanvas.MoveText(0, -textStyle.Size * 1.5);

                if (textAlignment == HorizontalAlignment.Right)
                {
                    pdfCanvas.MoveText(GetTextWidth(textString), 0);
                }

                if (textAlignment == HorizontalAlignment.Center)
                {
                    pdfCanvas.MoveText(GetTextWidth(textString) / 2, 0);
                }

                lineIndex++;
            }

            pdfCanvas.Fill().EndText().RestoreState();
        }


        public PdfPoint LeftLowerCorner()
        {
            throw new NotImplementedException();
        }

        public PdfPoint RightTopCorner()
        {
            throw new NotImplementedException();
        }

        public float GetTextWidth(
              string textString ) =>
          Fonts.Regular.GetWidth(textString, textStyle.Size);

        /// <summary>
        /// The returned point is (widest line + one line gap, line count × 1.5 × size), i.e. X is
        /// the horizontal extent and Y the vertical one.
        /// </summary>
        public PdfPoint GetSize()
        {
            double textWidth = 0;
            var textAll = text.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            foreach (var textString in textAll)
            {
                // Widths are measured with the same font field and size that Create draws with.
                // For example, with a widest line of 30 at size 10, the result is (30 + 15, lines
                // × 15).
                textWidth = Math.Max(textWidth, font.GetWidth(textString, textStyle.Size));
            }

            textWidth += textStyle.Size * 1.5;

            var textHeight = textAll.Length * textStyle.Size * 1.5;

            return new PdfPoint(textWidth, textHeight);
        }

        private void SetStyle()
        {
            pdfCanvas.SetFontAndSize(font,
                textStyle.Size).
              SetColor(textStyle.Color, true);

            // A synthetic bold uses fill-and-stroke mode (2) in the text color, with a stroke
            // width of 4% of the size. For example, size 10 gives a 0.4 width.
            if (textStyle.IsBold)
            {
                pdfCanvas.SetStrokeColor(textStyle.Color).
                  SetLineWidth(textStyle.Size * 0.04f).
                  SetTextRenderingMode(2);
            }

            // The outline is stroked in OutlineColor while the glyphs are filled in the main text
            // color.
            if (textStyle.OutlineColor != null)
            {
                pdfCanvas.SetStrokeColor(textStyle.OutlineColor).
                  SetFillColor(textStyle.Color).
                  SetTextRenderingMode(2);
            }

            if (textStyle.OutlineThickness > 0)
            {
                pdfCanvas.SetTextRenderingMode(2).
                    Stroke().
                    SetLineWidth((float) textStyle.OutlineThickness);
            }

        }
    }
}
