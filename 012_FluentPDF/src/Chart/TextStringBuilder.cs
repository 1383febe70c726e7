/*
 * Text builder nested in a fluent chain: it inherits the Unicode text options, and Build hands
 * back the parent builder that created it.
 */
using System;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Text.Unicode;

namespace FluentPDF.Chart
{
    internal sealed class TextStringBuilder<TBuilder> : UnicodeTextBuilder<ITextStringBuilder<TBuilder>>,
        ITextStringBuilder<TBuilder>, IFluentInterface
    {
        private readonly TBuilder builder;

        internal TextStringBuilder(TBuilder builder, IPdfBuilder pdfBuilder)
        {
            PdfBuilder = pdfBuilder;
            this.builder = builder;
            SetBuilder(this);
        }

        public TBuilder Build() => builder;

        Type IFluentInterface.GetType() => GetType();
    }
}
