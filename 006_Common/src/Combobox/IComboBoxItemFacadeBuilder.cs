using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox;

/// <summary>
/// The item that Enum just added: its text, icon, image and tooltip, then Return.
/// </summary>
public interface IComboBoxItemFacadeBuilder : IComboBoxItemBuilder<IComboBoxItemFacadeBuilder>, IFluentInterface
{
}
