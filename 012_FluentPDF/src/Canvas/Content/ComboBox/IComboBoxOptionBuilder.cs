/*
 * Settings for one option: actions and the default flag chain on the option, and the build step
 * returns to the owner.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.ComboBox
{
    public interface IComboBoxOptionBuilder<out TBuilder> : IActionBuilder<IComboBoxOptionBuilder<TBuilder>>, IFluentInterface, IBuilder<TBuilder>
    {
        IComboBoxOptionBuilder<TBuilder> SetAsDefault();
    }
}
