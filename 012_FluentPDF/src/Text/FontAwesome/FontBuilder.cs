/*
 * Holds one icon glyph in an iText Paragraph and lets callers set size, colour, leading, margins,
 * padding, an action and a named destination through chained calls that return this builder. Size,
 * colour, leading and the destination are stored until Build copies them onto the paragraph.
 * AddToDocumentHere calls Build and adds the result to pdfBuilder.Document.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Text.Style;
using iText.Layout.Element;
using Color = iText.Kernel.Colors.Color;
using Fonts = FluentPDF.Common.Fonts;

namespace FluentPDF.Text.FontAwesome
{
    internal sealed class FontBuilder : IFontBuilder
    {
        #region properties
        /// <summary>
        /// Each access creates a new margin builder bound to this builder and the one paragraph
        /// created in the constructor.
        /// </summary>
        public IMarginBuilder<IFontBuilder> Margin => new MarginBuilder<IFontBuilder, Paragraph>(this, paragraph);

        public IPaddingBuilder<IFontBuilder> Padding => new PaddingBuilder<IFontBuilder, Paragraph>(this, paragraph);

        public IAction<IFontBuilder> Action => action;

        #endregion

        private readonly IPdfBuilder pdfBuilder;
        private readonly FontFamily fontFamily;
        private readonly FluentPDF.Action.Action<IFontBuilder> action;
        private string paragraphReferenceForThis;
        /// <summary>
        /// Starts at 1. It is applied in the constructor and again in CreateParagraph, so a later
        /// SetMultiLeading takes effect when Build runs.
        /// </summary>
        private float multiLeading = 1f;

        private readonly TextStyle textStyleObject = new TextStyle();

        private readonly Paragraph paragraph;

        internal FontBuilder(IPdfBuilder pdfBuilder, FontFamily fontFamily, string unicodeString)
        {
            this.pdfBuilder = pdfBuilder;
            this.fontFamily = fontFamily;
            action = new FluentPDF.Action.Action<IFontBuilder>(this, pdfBuilder);

            // The font is chosen here from fontFamily, and margin and padding are zeroed before
            // any Margin or Padding call can change them.
            paragraph = new Paragraph(unicodeString).SetFont(GetFont())
                .SetMargin(0f)
                .SetPadding(0f)
                .SetMultipliedLeading(multiLeading);
        }

        public IFontBuilder SetMultiLeading(double setMultiLeading)
        {
            multiLeading = (float)setMultiLeading;
            return this;
        }

        public IFontBuilder Size(FontSize size)
        {
            textStyleObject.Size = Conversion.FontSize(size);
            return this;
        }

        public IFontBuilder Size(double fontSize)
        {
            textStyleObject.Size = (float)fontSize;
            return this;
        }

        public IFontBuilder Color(Enum.Color color)
        {
            textStyleObject.Color = Conversion.Color(color);
            return this;
        }

        public IFontBuilder Color(string hexColor)
        {
            textStyleObject.Color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public IFontBuilder ReferenceForThis(string referenceName)
        {
            paragraphReferenceForThis = referenceName;
            return this;
        }

        public IPdfBuilder AddToDocumentHere()
        {
            pdfBuilder.Document.Add(Build());
            return pdfBuilder;
        }

        public BlockElementAction Build()
        {
            // Build can run more than once; each call reapplies the stored settings to the same
            // paragraph object.
            CreateParagraph();
            SetReferenceForThis();

            return new BlockElementAction(paragraph, action.Cast<IPdfBuilder>(pdfBuilder));
        }

        internal void CreateParagraph()
        {
            paragraph.SetFontSize(textStyleObject.Size)
                .SetMultipliedLeading(multiLeading);
            // Colour is applied only if Color was called; otherwise the paragraph keeps iText's
            // default text colour.
            if (textStyleObject.Color != null)
            {
                paragraph.SetFontColor(textStyleObject.Color);
            }
        }

        private iText.Kernel.Font.PdfFont GetFont()
        {
            switch (fontFamily)
            {
                case FontFamily.FontAwesomeRegular:
                    return Fonts.FontAwesomeRegular;

                case FontFamily.FontAwesomeSolid:
                    return Fonts.FontAwesomeSolid;

                case FontFamily.FontAwesomeBrand:
                    return Fonts.FontAwesomeBrands;

                case FontFamily.ModernUI:
                    return Fonts.ModernUIIcons;

                default:
                    // Any family other than the four listed throws. Because the constructor calls
                    // GetFont, such a family fails as soon as the builder is created.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetReferenceForThis()
        {
            // Null or empty references are skipped, so no destination is set.
            if (!string.IsNullOrEmpty(paragraphReferenceForThis))
            {
                paragraph.SetDestination(paragraphReferenceForThis);
            }
        }

        Type IFluentInterface.GetType() => GetType();
    }
}
