/*
 * Plain data entry for a choice list: a Guid key, display text and an optional tooltip, set
 * through the constructors or the properties. It raises no change notices.
 */
using System;

namespace Common.ViewModels.Dialogs.ComboBox
{
    public class ComboBoxViewModel
    {
        public ComboBoxViewModel() { }
        public ComboBoxViewModel(Guid guid, string text)
        {
            Guid = guid;
            Text = text;
        }
        public ComboBoxViewModel(Guid guid, string text, string toolTip)
        {
            Guid = guid;
            Text = text;
            ToolTip = toolTip;
        }
        
        public Guid Guid { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }
}
