/*
 * A Button subclass that implements ISaveSettings and adds two dependency properties. Templates
 * and styles can then bind an icon-visibility flag and a save command on the button itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.Interfaces.Styles;

namespace Common.Styles
{
    public sealed class ButtonSaveSettings : Button, ISaveSettings
    {
        /// <summary>
        /// Registered with no metadata, so the value defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsSaveSettingsIconVisibleProperty =
            DependencyProperty.Register("IsSaveSettingsIconVisible", typeof(bool), typeof(ButtonSaveSettings), null);

        public bool IsSaveSettingsIconVisible
        {
            get => (bool)GetValue(IsSaveSettingsIconVisibleProperty);
            set => SetValue(IsSaveSettingsIconVisibleProperty, value);
        }

        /// <summary>
        /// Defaults to null until a binding or a setter supplies a command.
        /// </summary>
        public static readonly DependencyProperty SaveSettingsCommandProperty =
            DependencyProperty.Register("SaveSettingsCommand", typeof(ICommand), typeof(ButtonSaveSettings), null);

        public ICommand SaveSettingsCommand
        {
            get => (ICommand)GetValue(SaveSettingsCommandProperty);
            set => SetValue(SaveSettingsCommandProperty, value);
        }
    }
}
