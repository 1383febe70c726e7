/*
 * Holds the state of a dialog that adds a choice list to the inherited verify box: the entries, a
 * selected Guid and a hint text. Each setter raises a change notice only when its value really
 * changes.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Dialogs.VerifyBox;

namespace Common.ViewModels.Dialogs.ComboBox
{
    public class ComboBoxDialogViewModel : VerifyBoxDialogViewModel
    {
        private List<ComboBoxViewModel> items = new List<ComboBoxViewModel>();
        
        public List<ComboBoxViewModel> Items
        {
            get => items;
            set
            {
                // List equality is by reference, so items added to the current list in place raise
                // no notice.
                if (Equals(items, value))
                    return;
                items = value;
                OnPropertyChanged();
            }
        }
        
        private Guid selectedValue;
        
        public Guid SelectedValue
        {
            get => selectedValue;
            set
            {
                if (selectedValue == value)
                    return;
                selectedValue = value;
                OnPropertyChanged();
            }
        }
        
        private string comboBoxHint;
        public string ComboBoxHint
        {
            get => comboBoxHint;
            set
            {
                if (comboBoxHint == value)
                    return;
                comboBoxHint = value;
                OnPropertyChanged();
            }
        }
    }
}
