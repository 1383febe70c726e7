/*
 * Sets an item's text, icon, static resource image, image path and tooltip in a chain. Return goes
 * back to the combo box builder.
 */
using Common.Icon;
using Common.Interfaces;
using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox;

public interface IComboBoxItemBuilder<out TBuilder> : ITextBuilder<TBuilder>, IFluentInterface
{
    TBuilder SetIcon(IIconViewModel icon);
    TBuilder SetStaticResource(string staticResourceImage);
    TBuilder SetImagePath(string imagePath);
    TBuilder ToolTip(string tooltip);
    IBuildComboBox Return();
}
