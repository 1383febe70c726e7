using Common.Interfaces;
using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox;

/// <summary>
/// Every stage of the combo box chain in one, so one builder object serves the whole chain.
/// </summary>
public interface IComboBoxBuilder : IAddComboBoxItemBuilder, IEnumBuilder<IComboBoxItemFacadeBuilder>, IComboBoxItemFacadeBuilder,
    ISetMultipleValuesSelectedItemBuilder, IBuildComboBox, IFluentInterface
{
}
