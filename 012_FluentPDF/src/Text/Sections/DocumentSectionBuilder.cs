/*
 * Turns the accumulated section text into a styled iText paragraph and adds it to the document.
 * Build combines the base class's numbered text, the section's TextStyle, a fixed font and
 * leading, an optional link destination and a bookmark. It returns the paragraph together with
 * this builder's action. AddToDocumentHere passes that result to the document's Add, which also
 * computes the action box.
 */
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Common;
using FluentPDF.File;
using iText.Layout.Element;

namespace FluentPDF.Text.Sections
{
    internal sealed class DocumentSectionBuilder : SectionBuilder<ISectionBuilderDocument>,
        ISectionBuilderDocument
    {
        private Paragraph paragraph;

        internal DocumentSectionBuilder(IPdfBuilder pdfBuilder) : base(pdfBuilder)
        {
            Builder = this;
            SetBuilder(this);
            // The action is created after Builder is assigned, so the action's fluent calls return
            // this section builder rather than null.
            ActionClass = new Action<ISectionBuilderDocument>(Builder, pdfBuilder);
        }

        public BlockElementAction Build()
        {
            // A second Build nests a newly created paragraph inside the first instead of replacing
            // it, so repeated builds accumulate content in one paragraph.
            if (paragraph is not null)
                paragraph.Add(CreateParagraph());
            else
                paragraph = CreateParagraph();
            SetReferenceForThis();
            // Padding and margin are cleared so the measured action box matches the text itself.
            paragraph.SetPadding(0).SetMargin(0);
            AddBookMark();
            return new BlockElementAction(paragraph, ActionClass.Cast(PdfBuilder));
        }
        
        /// <summary>
        /// Returns the PDF builder rather than this section builder, so the fluent chain continues
        /// on the document.
        /// </summary>
        public IPdfBuilder AddToDocumentHere()
        {
            PdfBuilder.Document.Add(Build());
            return PdfBuilder;
        }

        private Paragraph CreateParagraph()
        {
            var paragraph = new Paragraph(GetParagraphText());
            // SetMultipliedLeading(2) runs after Style, so it overrides any LineSpace the
            // TextStyle applied.
            return TextStyleObject.Style(paragraph).SetFont(Fonts.Regular).SetMultipliedLeading(2);
        }

        private void SetReferenceForThis()
        {
            // The reference defaults to a new GUID string, so a destination is set unless the
            // caller set the reference to null or empty.
            if (!string.IsNullOrEmpty(ParagraphReferenceForThis))
                paragraph.SetDestination(ParagraphReferenceForThis);
        }

        System.Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
