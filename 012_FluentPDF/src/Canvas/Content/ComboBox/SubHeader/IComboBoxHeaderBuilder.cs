/*
 * Takes the header text and moves on to the combo box's main builder.
 */
using FluentPDF.Canvas.Content.ComboBox;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.ComboBox.SubHeader
{
    public interface IComboBoxHeaderBuilder: IFluentInterface
    {
        IComboBoxBuilder Header(string headerText);
    }
}
