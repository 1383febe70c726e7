/*
 * Holds an icon as its enum type plus the enum value's name, with a color, for data binding; each
 * setter raises a change event only when the value really changes.
 */
using System;
using Common.Enum;
using Common.ViewModels.Base;

namespace Common.Icon
{
    public sealed class IconViewModel : BaseViewModel, IIconViewModel
    {
        private Type _iconType;
        private object _value;
        private Color _color;

        /// <summary>
        /// Value receives the name string from ToString, not the enum value itself; Color keeps its
        /// default until it is set.
        /// </summary>
        public IconViewModel(System.Enum icon)
        {
            IconType = icon.GetType();
            Value = icon.ToString();
        }

        public Type IconType
        {
            get => _iconType;
            set
            {
                if (_iconType == value) return;
                _iconType = value;
                OnPropertyChanged(nameof(IconType));
            }
        }

        public object Value
        {
            get => _value;
            set
            {
                // Uses Equals(object, object) because Value is typed as object, so two equal
                // strings held in different objects count as unchanged.
                if (Equals(_value, value)) return;
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public Color Color
        {
            get => _color;
            set
            {
                if (_color == value) return;
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }
    }
}
