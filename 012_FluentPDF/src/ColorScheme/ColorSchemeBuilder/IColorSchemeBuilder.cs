using FluentPDF.Common;

namespace FluentPDF.ColorScheme.ColorSchemeBuilder
{
    /// <summary>
    /// A colour taken from a named colour scheme by a value.
    /// </summary>
    public interface IColorSchemeValueBuilder<out TBuilder> : INameBuilder<IValueBuilder<TBuilder>>, IValueBuilder<TBuilder>
    {
    }

    /// <summary>
    /// Ends a colour scheme with its legend.
    /// </summary>
    public interface IAddLegendBuilder : IFluentInterface
    {
        IInsertionPointBuilder<ColorSchemeLegendBuilder.IColorSchemeLegendBuilder> AddLegend();
    }

    /// <summary>
    /// The colour of the value just given, or the scheme's legend.
    /// </summary>
    public interface ISchemeColorBuilder<out TBuilder> : IColorBuilder<TBuilder>, IAddLegendBuilder
    {
    }

    /// <summary>
    /// A colour scheme given value by value: its name, then colour and value pairs.
    /// </summary>
    public interface IColorSchemeBuilder : INameBuilder<ISchemeColorBuilder<ISchemeValueBuilder>>,
        ISchemeColorBuilder<ISchemeValueBuilder>, ISchemeValueBuilder
    {
    }

    /// <summary>
    /// The default colour scheme: its name and how many gradient and scheme colours it has.
    /// </summary>
    public interface IDefaultBuilder : INameBuilder<IMaxGradientColors<IMaxColors>>, IMaxGradientColors<IMaxColors>, IMaxColors
    {
    }
}
