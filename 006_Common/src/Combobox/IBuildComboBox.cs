/*
 * Configures a combo box in a chain and builds a ComboBoxViewModel. It covers items, a
 * selection-change callback, a tooltip and the text shown when multiple values are selected.
 */
namespace Common.Combobox;

using System;
using InversionOfControl.FluentAPI;

public interface IBuildComboBox : IBuild<ComboBoxViewModel>, IFluentInterface, IAddComboBoxItemBuilder
{
    IBuildComboBox FunctionOnSelectedValueChange(Func<bool> function);
    ISetMultipleValuesSelectedItemBuilder SetTextOnMultipleValuesSelectedItem();
    IBuildComboBox ComboBoxToolTip(string toolTip);
}
