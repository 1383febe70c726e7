/*
 * Adding an option opens that option's own builder, which later returns to TBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.ComboBox
{
    public interface IComboBoxAddOptionBuilder<out TBuilder> : IFluentInterface
    {
        IComboBoxOptionBuilder<TBuilder> AddOption(string value);
    }
}
