using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// One icon glyph as its own paragraph: size, colour, leading and a destination name, then
    /// built into a block element or added to the document at the current position.
    /// </summary>
    public interface IFontBuilder : IFluentInterface
    {
        IMarginBuilder<IFontBuilder> Margin { get; }

        IPaddingBuilder<IFontBuilder> Padding { get; }

        IAction<IFontBuilder> Action { get; }

        IFontBuilder SetMultiLeading(double setMultiLeading);

        IFontBuilder Size(FontSize size);

        IFontBuilder Size(double fontSize);

        IFontBuilder Color(Color color);

        IFontBuilder Color(string hexColor);

        IFontBuilder ReferenceForThis(string referenceName);

        IPdfBuilder AddToDocumentHere();

        BlockElementAction Build();
    }
}
