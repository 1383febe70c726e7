/*
 * Declares a nested fluent style chain. A facade's TextStyle opens an ITextStyleBuilder whose
 * setters return that builder. Its Outline opens an IOutlineBuilder, whose Return leads back to
 * the style builder. The style builder's own Return yields the original facade type.
 */
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Text.Regular;

namespace FluentPDF.Text.Style
{
    public interface ITextStyleBuilderFacade<out TFacade>
    {
        ITextStyleBuilder<TFacade> TextStyle { get; }
    }
    /// <summary>
    /// Size and UnderLine are inherited with ITextStyleBuilder as their return type, so they chain
    /// like the other setters.
    /// </summary>
    public interface ITextStyleBuilder<out TFacade> : IFontSize<ITextStyleBuilder<TFacade>>, IFluentInterface, IUnderLineBuilder<ITextStyleBuilder<TFacade>>
    {
        ITextStyleBuilder<TFacade> Color(Color color);
        ITextStyleBuilder<TFacade> Color(string hexColor);
        ITextStyleBuilder<TFacade> Bold();
        ITextStyleBuilder<TFacade> Italic();
        IOutlineBuilder<ITextStyleBuilder<TFacade>> Outline();
        ITextStyleBuilder<TFacade> LineSpace(float lineSpace);
        TFacade Return();
    }

    public interface IOutlineBuilder<out TBuilder>
    {
        IOutlineBuilder<TBuilder> Color(Color color);
        IOutlineBuilder<TBuilder> Color(string hexColor);
        IOutlineBuilder<TBuilder> Thickness(double thickness);
        TBuilder Return();
    }

    public interface IFontSize<out TBuilder> : IFluentInterface
    {
        TBuilder Size(FontSize size);
        /// <summary>
        /// Size takes either a FontSize enum value or a numeric size.
        /// </summary>
        TBuilder Size(double fontSize);
    }

    public interface IBoldBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Bold();
    }

    public interface IUnderLineBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder UnderLine();
    }
}
