/*
 * A combo box first picks drop-down or drop-up, then a header, and after that its options.
 */
using FluentPDF.Canvas.Content.ComboBox.SubHeader;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.ComboBox
{
    public interface IComboBoxDirectionBuilder: IFluentInterface
    {
        IComboBoxHeaderBuilder DropDown();
        IComboBoxHeaderBuilder DropUp();
    }
}
