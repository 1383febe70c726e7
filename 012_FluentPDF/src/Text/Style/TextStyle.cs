/*
 * Holds the look of a piece of text (color, size, bold, italic, underline, outline, line spacing)
 * and applies it either to an iText paragraph or to a canvas text builder. Builders change it
 * through internal setters. Style and OverrideCanvasTextStyle read it, so one instance can be
 * styled once and reused. Unset options keep their defaults: black, normal size, no outline and no
 * extra line spacing.
 */
using FluentPDF.Enum;
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;

namespace FluentPDF.Text.Style
{
    public sealed class TextStyle
    {
        internal DeviceRgb Color { get; set; } = Common.Conversion.Color(FluentPDF.Enum.Color.Black);
        internal float Size { get; set; } = Common.Conversion.FontSize(FontSize.Normalsize);

        public TextStyle()
        {
        }

        public TextStyle(FluentPDF.Enum.Color color)
        {
            Color = Common.Conversion.Color(color);
        }

        /// <summary>
        /// Outline and line spacing are not covered by this constructor; they stay at null and
        /// zero.
        /// </summary>
        public TextStyle(FluentPDF.Enum.Color color, FontSize size, bool isBold, bool isItalic, bool isUnderline = false)
        {
            Color = Common.Conversion.Color(color);
            Size = Common.Conversion.FontSize(size);
            IsBold = isBold;
            IsItalic = isItalic;
            IsUnderline = isUnderline;
        }

        internal bool IsBold { get; set; }

        internal bool IsItalic { get; set; }

        internal bool IsUnderline { get; set; }


        /// <summary>
        /// Null means no outline color; Style then leaves the text filled.
        /// </summary>
        internal DeviceRgb OutlineColor { get; set; }


        internal double OutlineThickness { get; set; }

        /// <summary>
        /// Zero means the paragraph's own leading is kept when Style runs.
        /// </summary>
        internal float LineSpace { get; set; }

        internal Paragraph Style(Paragraph paragraph)
        {
            paragraph.SetFontColor(Color).SetFontSize(Size);
            if (IsBold)
                paragraph.SetBold();
            if (IsItalic)
                paragraph.SetItalic();
            if (IsUnderline)
                paragraph.SetUnderline();
            // Stroke rendering mode draws only the glyph outlines and leaves them unfilled, so
            // either outline setting makes the text appear hollow.
            if (OutlineColor is not null)
                paragraph.SetStrokeColor(OutlineColor).SetTextRenderingMode(PdfCanvasConstants.TextRenderingMode.STROKE);
            if (OutlineThickness > 0)
                paragraph.SetStrokeWidth((float)OutlineThickness)
                    .SetTextRenderingMode(PdfCanvasConstants.TextRenderingMode.STROKE);
            if (LineSpace > 0) paragraph.SetMultipliedLeading(LineSpace);
            return paragraph;
        }

        /// <summary>
        /// Colors are converted back to hex, because the canvas builder takes hex strings.
        /// </summary>
        internal void OverrideCanvasTextStyle(Canvas.Content.ICanvasTextBuilder canvasTextBuilder)
        {
            canvasTextBuilder.TextStyle.Color(Common.Conversion.RGBToHEX(Color));
            canvasTextBuilder.TextStyle.Size(Size);
            if (IsBold)
                canvasTextBuilder.TextStyle.Bold();

            if (IsItalic)
                canvasTextBuilder.TextStyle.Italic();

            if (IsUnderline)
                canvasTextBuilder.TextStyle.UnderLine();

            if (OutlineColor is not null)
                canvasTextBuilder.TextStyle
                    .Outline().Color(Common.Conversion.RGBToHEX(OutlineColor));
            if (OutlineThickness > 0)
                canvasTextBuilder.TextStyle
                    .Outline().Thickness(OutlineThickness);
            // Passed unconditionally, so a zero LineSpace is also sent to the canvas builder.
            canvasTextBuilder.TextStyle.LineSpace(LineSpace);
        }
    }
}
