/*
 * Options added here stay inside the sub-header until BuildSubHeader returns to the combo box.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.ComboBox.SubHeader
{
    public interface IComboBoxSubHeaderOpenBuilder : IComboBoxAddOptionBuilder<IComboBoxSubHeaderOpenBuilder>, IFluentInterface
    {
        IComboBoxBuilder BuildSubHeader();
    }
}
