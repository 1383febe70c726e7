/*
 * Holds a formula's text, font size, colour and optional destination name, and turns them into one
 * iText Paragraph in the math font. GetTextSize measures the same text and font size, so a size
 * set later changes both the measurement and the drawn paragraph. Build wraps the paragraph
 * together with the builder's action. AddToDocumentHere builds it and adds it to the document at
 * the current position.
 */
using System;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Kernel.Colors;
using iText.Layout.Element;

namespace FluentPDF.LatexFormula
{
    /// <summary>
    /// A formula written as its text in the math font, one paragraph; like an image it is built
    /// into a block element or added at the current position.
    /// </summary>
    internal sealed class LaTeXBuilder : ILaTeXBuilder
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly string formula;
        private readonly FluentPDF.Action.Action<ILaTeXBuilder> action;
        /// <summary>
        /// Defaults used when Size or Color is never called.
        /// </summary>
        private float fontSize = Conversion.FontSize(FontSize.Normalsize);
        private DeviceRgb color = Conversion.Color(Enum.Color.Black);
        private string referenceForThis;

        internal LaTeXBuilder(IPdfBuilder pdfBuilder, string formula)
        {
            this.pdfBuilder = pdfBuilder;
            // A null formula becomes empty, so Split in GetTextSize and the Paragraph in Build
            // never get null.
            this.formula = formula ?? string.Empty;
            action = new FluentPDF.Action.Action<ILaTeXBuilder>(this, pdfBuilder);
        }

        public IAction<ILaTeXBuilder> Action => action;

        public ILaTeXBuilder Color(Enum.Color inputColor)
        {
            color = Conversion.Color(inputColor);
            return this;
        }

        public ILaTeXBuilder Color(string hexColor)
        {
            color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public ILaTeXBuilder Size(FontSize size)
        {
            fontSize = Conversion.FontSize(size);
            return this;
        }

        public ILaTeXBuilder Size(double size)
        {
            fontSize = (float)size;
            return this;
        }

        public ILaTeXBuilder ReferenceForThis(string referenceName)
        {
            referenceForThis = referenceName;
            return this;
        }

        /// <summary>
        /// Width of the widest line and 1.5 font sizes per line, in points, in the math font.
        /// </summary>
        public PdfPoint GetTextSize()
        {
            // Splits on the platform newline first and then on a bare "\n", so text with either
            // kind of line break is split into lines.
            var lines = formula.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
            // Each line is measured in the math font at the current size, and the widest one is
            // kept; the prepended 0 is the floor.
            var width = lines.Select(line => Fonts.Math.GetWidth(line, fontSize)).Prepend(0f).Max();
            // Height is (lines − 1) line heights of 1.5 × font size, but at least one. With size
            // 10, one or two lines give 15 and three lines give 30.
            return new PdfPoint(width, Math.Max(lines.Length - 1, 1) * fontSize * 1.5);
        }

        public BlockElementAction Build()
        {
            var paragraph = new Paragraph(formula).SetFont(Fonts.Math)
                .SetFontSize(fontSize)
                .SetFontColor(color)
                .SetMargin(0f)
                .SetPadding(0f);
            // A destination is set only when a reference name was given, so an unnamed formula
            // adds no named destination.
            if (!string.IsNullOrEmpty(referenceForThis))
            {
                paragraph.SetDestination(referenceForThis);
            }

            return new BlockElementAction(paragraph, action.Cast<IPdfBuilder>(pdfBuilder));
        }

        public IPdfBuilder AddToDocumentHere()
        {
            // Builds a new paragraph on each call, so a builder added twice adds two paragraphs.
            pdfBuilder.Document.Add(Build());
            return pdfBuilder;
        }

        Type IFluentInterface.GetType() => GetType();
    }
}
