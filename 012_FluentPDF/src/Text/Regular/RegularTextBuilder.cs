/*
 * Builds one paragraph of regular text: it collects the text, a style object and an action at
 * construction, then produces an iText paragraph with zero padding and margin, the regular font
 * and an optional named destination. The paragraph is wrapped together with its action so it can
 * be added to the document.
 */
using iText.Layout.Element;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;

namespace FluentPDF.Text.Regular
{
    internal sealed class RegularTextBuilder : UnicodeTextBuilder<IRegularTextBuilder>, IRegularTextBuilder
    {
        /// <summary>
        /// Created once per builder; it holds the reference name that Build turns into a
        /// destination, and Build casts it against PdfBuilder.
        /// </summary>
        private readonly Action<IRegularTextBuilder> action;
        private Paragraph paragraph;
        /// <summary>
        /// Every TextStyleBuilder handed out by TextStyle writes into this one object, so settings
        /// made through separate calls accumulate here and are read by CreateParagraph and
        /// GetTextSize.
        /// </summary>
        internal TextStyle TextStyleObject = new TextStyle();

        internal RegularTextBuilder(IPdfBuilder pdfBuilder, string paragraphText)
        {
            PdfBuilder = pdfBuilder;
            action = new Action<IRegularTextBuilder>(this, pdfBuilder);
            SetBuilder(this);
            Append(paragraphText);
        }

        public ITextStyleBuilder<IRegularTextBuilder> TextStyle =>
            new TextStyleBuilder<IRegularTextBuilder>(this, TextStyleObject);

        public IAction<IRegularTextBuilder> Action => action;

        public IRegularTextBuilder ReferenceForThis(string referenceName)
        {
            action.ReferenceNameForThis = referenceName;
            return this;
        }

        public IPdfBuilder AddToDocumentHere()
        {
            PdfBuilder.Document.Add(Build());
            return PdfBuilder;
        }

        public BlockElementAction Build()
        {
            // The paragraph field must be assigned before SetReferenceForThis, which reads it;
            // each Build call makes a fresh paragraph.
            paragraph = CreateParagraph()
                .SetPadding(0)
                .SetMargin(0);
            SetReferenceForThis();
            return new BlockElementAction(paragraph, action.Cast(PdfBuilder));
        }

        public PdfPoint GetTextSize()
        {
            // Measures at the style's current size, then scales the point by the reciprocal of
            // Conversion.PointToMillimeterFloat.
            return GetTextSize(TextStyleObject.Size).Scale(1.0f / Conversion.PointToMillimeterFloat);
        }

        private Paragraph CreateParagraph()
        {
            var result = new Paragraph(GetText());
            return TextStyleObject.Style(result)
                .SetFont(Fonts.Regular);
        }

        private void SetReferenceForThis()
        {
            // A null or empty name leaves the paragraph without a destination.
            if (!string.IsNullOrEmpty(action.ReferenceNameForThis))
            {
                paragraph.SetDestination(action.ReferenceNameForThis);
            }
        }
    }
}
