/*
 * Starts a combo box item by choosing an enum value, then continues through an item facade
 * builder.
 */
using Common.Interfaces;
using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox;

public interface IAddComboBoxItemBuilder
{
    IEnumBuilder<IComboBoxItemFacadeBuilder> AddItem();
}
