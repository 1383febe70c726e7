using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox;

/// <summary>
/// The placeholder item shown while several values are selected: its text, icon, image and
/// tooltip, then Return.
/// </summary>
public interface ISetMultipleValuesSelectedItemBuilder : IComboBoxItemBuilder<ISetMultipleValuesSelectedItemBuilder>, IFluentInterface
{
}
