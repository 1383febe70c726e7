/*
 * Builds a "go to" element from a regular FontAwesome arrow icon whose action points at a named
 * reference. The Size overloads only update the stored size, Build turns the icon, reference and
 * size into an element, and AddToDocumentHere adds that element to the document.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.FontAwesome;

namespace FluentPDF.Text.GoTo
{
    internal sealed class GoToBuilder : IGoToBuilder
    {
        private readonly string referenceName;
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Starts at the Normalsize conversion, so Build has a size even when Size is never called.
        /// </summary>
        private float fontSize = Common.Conversion.FontSize(Enum.FontSize.Normalsize);

        internal GoToBuilder(IPdfBuilder pdfBuilder, string referenceName)
        {
            this.pdfBuilder = pdfBuilder;
            this.referenceName = referenceName;
        }

        public IGoToBuilder Size(FontSize size)
        {
            this.fontSize = Common.Conversion.FontSize(size);
            return this;
        }

        public IGoToBuilder Size(double size)
        {
            // The double is narrowed to float, so precision beyond float is dropped.
            this.fontSize = (float)size;
            return this;
        }
        public BlockElementAction Build()
        {
            // Each call to Build applies the current reference name and size to the icon's action.
            return SetImage().Action
                .ReferenceTo(referenceName)
                .Size(fontSize)
                .Build();
        }

        public IPdfBuilder AddToDocumentHere()
        {
            this.pdfBuilder.Document.Add(this.Build());
            // Returns the PDF builder, not this builder, which ends the go-to chain.
            return this.pdfBuilder;
        }
        private IFontBuilder SetImage()
        {
            return this.pdfBuilder.Add.Images()
                       .FontAwesomeRegular()
                       .ArrowAltCircleRightRegular()
                       .Color(Enum.Color.PribeDex);
        }
    }
}
