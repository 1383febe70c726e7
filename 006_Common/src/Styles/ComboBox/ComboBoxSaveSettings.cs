/*
 * A ComboBox that implements ISaveSettings by carrying a flag for showing a save-settings icon and
 * the command to run when saving. Both are dependency properties with null metadata. The icon flag
 * therefore defaults to false and the command to null until a binding or setter supplies them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.Interfaces.Styles;

namespace Common.Styles.ComboBox
{
    public sealed class ComboBoxSaveSettings : System.Windows.Controls.ComboBox, ISaveSettings
    {
        public static readonly DependencyProperty IsSaveSettingsIconVisibleProperty =
                   DependencyProperty.Register("IsSaveSettingsIconVisible", typeof(bool), typeof(ComboBoxSaveSettings), null);

        public bool IsSaveSettingsIconVisible
        {
            get { return (bool)GetValue(IsSaveSettingsIconVisibleProperty); }
            set { SetValue(IsSaveSettingsIconVisibleProperty, value); }
        }

        public static readonly DependencyProperty SaveSettingsCommandProperty =
           DependencyProperty.Register("SaveSettingsCommand", typeof(ICommand), typeof(ComboBoxSaveSettings), null);

        public ICommand SaveSettingsCommand
        {
            get { return (ICommand)GetValue(SaveSettingsCommandProperty); }
            set { SetValue(SaveSettingsCommandProperty, value); }
        }
    }
}
