/*
 * View model for a combo box whose list starts with a placeholder entry followed by the supplied
 * items. Each bindable property raises a change notification only when its value actually changes.
 * Setting Multiple to a positive index selects the item at that list position and clears the
 * multiple-selection flag. A changed SelectedValue also runs the SelectedValueChanged callback.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Base;

namespace Common.Combobox
{
    public class ComboBoxViewModel : BaseViewModel
    {
        public ComboBoxViewModel(List<ComboBoxItem> items)
        {
            Items = items;
            // Index 0 is reserved for the placeholder, so supplied items start at index 1;
            // ComboBoxBuilder.Build later replaces this empty placeholder with its configured one.
            ComboBoxItems = new List<ComboBoxItem> { new ComboBoxItem() };
            ComboBoxItems.AddRange(Items);
            Multiple = 0;
        }

        public List<ComboBoxItem> Items { get; }
        private int multiple;

        public List<ComboBoxItem> ComboBoxItems
        {
            get => comboBoxItems;
            set
            {
                if (Equals(comboBoxItems, value)) return;
                comboBoxItems = value;
                OnPropertyChanged(nameof(ComboBoxItems));
            }
        }

        public Func<bool> SelectedValueChanged
        {
            get => selectedValueChanged;
            set
            {
                if (Equals(selectedValueChanged, value)) return;
                selectedValueChanged = value;
                OnPropertyChanged(nameof(SelectedValueChanged));
            }
        }

        public bool MultipleItemsSelected
        {
            get => multipleItemsSelected;
            set
            {
                if (multipleItemsSelected == value) return;
                multipleItemsSelected = value;
                OnPropertyChanged(nameof(MultipleItemsSelected));
            }
        }

        public string ToolTip
        {
            get => toolTip;
            set
            {
                if (string.Equals(toolTip, value, StringComparison.Ordinal)) return;
                toolTip = value;
                OnPropertyChanged(nameof(ToolTip));
            }
        }


        public System.Enum SelectedValue
        {
            get => selectedValue;
            set
            {
                if (value.Equals(selectedValue))
                    return;
                selectedValue = value;
                OnPropertyChanged(nameof(SelectedValue));
                // Runs after the notification; the callback's bool result is ignored here.
                SelectedValueChanged?.Invoke();
            }
        }

        private System.Enum selectedValue;
        private List<ComboBoxItem> comboBoxItems;
        private Func<bool> selectedValueChanged;
        private bool multipleItemsSelected;
        private string toolTip;

        public int Multiple
        {
            get => multiple;
            set
            {
                if (multiple == value) return;
                multiple = value;
                OnPropertyChanged(nameof(Multiple));
                // Zero and negative values only store the number, without changing the selection.
                if (value < 1) return;
                // Indexes ComboBoxItems, which includes the placeholder: Multiple = 2 selects the
                // second supplied item; an index past the end throws ArgumentOutOfRangeException.
                SelectedValue = ComboBoxItems[multiple].Enum;
                MultipleItemsSelected = false;
            }
        }
    }
}
