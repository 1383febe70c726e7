/*
 * Builds a ComboBoxViewModel through a fluent chain. AddItem starts the chain, Enum adds an entry,
 * and the text, icon, image and tooltip calls that follow edit the most recently added entry. The
 * same class also implements the placeholder-item interface explicitly, so identically named calls
 * made through ISetMultipleValuesSelectedItemBuilder edit the placeholder shown for multiple
 * selections instead. Build hands the items, callback, tooltip and placeholder to a new view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Icon;
using Common.Interfaces;
using Common.InversionOfControl.FluentAPI;

namespace Common.Combobox
{
    public static class ComboBox
    {
        public static IEnumBuilder<IComboBoxItemFacadeBuilder> AddItem()
        {
            return new ComboBoxBuilder();
        }
    }

    public class ComboBoxBuilder : IComboBoxBuilder
    {
        private Func<bool> selectedValueChangeFunction;
        private string toolTip;
        private readonly List<ComboBoxItem> items = new List<ComboBoxItem>();
        /// <summary>
        /// Placeholder entry placed at index 0 of the final list; its text is "-" unless changed
        /// through SetTextOnMultipleValuesSelectedItem.
        /// </summary>
        private readonly ComboBoxItem multipleValuesSelectedItem = new ComboBoxItem { Text = "-" };

        public IEnumBuilder<IComboBoxItemFacadeBuilder> AddItem()
        {
            return this;
        }

        public IComboBoxItemFacadeBuilder Enum(System.Enum enumInput)
        {
            items.Add(new ComboBoxItem { Enum = enumInput });
            return this;
        }

        public IBuildComboBox FunctionOnSelectedValueChange(Func<bool> function)
        {
            selectedValueChangeFunction = function;
            return this;
        }

        /// <summary>
        /// Returns this builder typed as the placeholder interface, which routes the following
        /// calls to the explicit implementations below.
        /// </summary>
        public ISetMultipleValuesSelectedItemBuilder SetTextOnMultipleValuesSelectedItem()
        {
            return this;
        }

        public IBuildComboBox ComboBoxToolTip(string inputToolTip)
        {
            toolTip = inputToolTip;
            return this;
        }

        /// <summary>
        /// Edits the last added entry; if called before any Enum, Last throws
        /// InvalidOperationException on the empty list.
        /// </summary>
        public IComboBoxItemFacadeBuilder Text(string text)
        {
            items.Last().Text = text;
            return this;
        }

        public IComboBoxItemFacadeBuilder Text(double value)
        {
            // Uses the current culture, so 1.5 may become "1,5".
            items.Last().Text = value.ToString();
            return this;
        }

        public IComboBoxItemFacadeBuilder SetIcon(IIconViewModel icon)
        {
            items.Last().Icon = icon;
            return this;
        }

        public IComboBoxItemFacadeBuilder SetStaticResource(string staticResourceImage)
        {
            items.Last().StaticResourceImage = staticResourceImage;
            return this;
        }

        public IComboBoxItemFacadeBuilder SetImagePath(string imagePath)
        {
            items.Last().ImagePath = imagePath;
            return this;
        }

        public IComboBoxItemFacadeBuilder ToolTip(string tooltip)
        {
            items.Last().ToolTip = tooltip;
            return this;
        }

        public IBuildComboBox Return()
        {
            return this;
        }

        /// <summary>
        /// Explicit implementations reached only through the placeholder interface; each writes to
        /// multipleValuesSelectedItem rather than to the last entry.
        /// </summary>
        ISetMultipleValuesSelectedItemBuilder IComboBoxItemBuilder<ISetMultipleValuesSelectedItemBuilder>.SetStaticResource(
            string staticResourceImage)
        {
            multipleValuesSelectedItem.StaticResourceImage = staticResourceImage;
            return this;
        }

        ISetMultipleValuesSelectedItemBuilder ITextBuilder<ISetMultipleValuesSelectedItemBuilder>.Text(double value)
        {
            multipleValuesSelectedItem.Text = value.ToString();
            return this;
        }

        ISetMultipleValuesSelectedItemBuilder ITextBuilder<ISetMultipleValuesSelectedItemBuilder>.Text(string text)
        {
            multipleValuesSelectedItem.Text = text;
            return this;
        }

        ISetMultipleValuesSelectedItemBuilder IComboBoxItemBuilder<ISetMultipleValuesSelectedItemBuilder>.SetImagePath(
            string imagePath)
        {
            multipleValuesSelectedItem.ImagePath = imagePath;
            return this;
        }

        ISetMultipleValuesSelectedItemBuilder IComboBoxItemBuilder<ISetMultipleValuesSelectedItemBuilder>.ToolTip(
            string tooltip)
        {
            multipleValuesSelectedItem.ToolTip = tooltip;
            return this;
        }

        ISetMultipleValuesSelectedItemBuilder IComboBoxItemBuilder<ISetMultipleValuesSelectedItemBuilder>.SetIcon(
            IIconViewModel icon)
        {
            multipleValuesSelectedItem.Icon = icon;
            return this;
        }


        public ComboBoxViewModel Build()
        {
            // The constructor runs first and builds ComboBoxItems as placeholder plus items; the
            // collection initializer then overwrites index 0 with the configured placeholder. The
            // callback is set before ToolTip, and neither assignment changes the selection.
            return new ComboBoxViewModel(items) {
                SelectedValueChanged = selectedValueChangeFunction,
                ToolTip = toolTip,
                ComboBoxItems = { [0] = multipleValuesSelectedItem }
            };
        }
    }

    public sealed class ComboBoxItem
    {
        public System.Enum Enum { get; set; }
        public string Text { get; set; }
        public IIconViewModel Icon { get; set; }
        public string StaticResourceImage { get; set; }

        /// <summary>
        /// Returns an empty string when nothing is set; otherwise the stored value is appended
        /// directly after the word component in a fixed pack URI, so a stored "/Images/a.png"
        /// yields a URI ending in component/Images/a.png.
        /// </summary>
        public string ImagePath
        {
            get
            {
                if (imagePathWithoutExtension.IsNullOrEmpty())
                    return "";
                return "pack://application:,,,/PribeDex.Eyeshot;component" + imagePathWithoutExtension;
            }
            set => imagePathWithoutExtension = value;
        }

        public string ToolTip { get; set; }
        private string imagePathWithoutExtension;
    }
}
