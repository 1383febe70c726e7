/*
 * Holds a combo box's settings. Options come from the inherited AddOption, and AddSubHeader starts
 * a nested list of options that BuildSubHeader closes, returning here. The two counts set the
 * maximum and minimum number of visible drop-down options.
 */
using FluentPDF.Common;
using FluentPDF.Common.Scaling;
using FluentPDF.Common.Size;

namespace FluentPDF.Canvas.Content.ComboBox
{
    public interface IComboBoxBuilder : IBuilder<ICanvasBuilderFacade>, IFluentInterface, ILayer<IComboBoxBuilder>, IVerticalAlignmentBuilder<IComboBoxBuilder>, IHorizontalAlignmentBuilder<IComboBoxBuilder>, ISetObjectReference<IComboBoxBuilder>, IWidthBuilder<IComboBoxBuilder>, IScalingFacade<IComboBoxBuilder>, IZindex<IComboBoxBuilder>, IComboBoxAddOptionBuilder<IComboBoxBuilder>
    {
        IComboBoxBuilder MaxNumberVisibleDropDownOption(int max);
        IComboBoxBuilder MinimumNumberVisibleDropDownOption(int min);
        IComboBoxAddOptionBuilder<SubHeader.IComboBoxSubHeaderOpenBuilder> AddSubHeader(string value);
    }
}
