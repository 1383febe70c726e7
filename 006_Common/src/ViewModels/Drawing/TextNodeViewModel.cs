/*
 * A drawing node that shows text, adding the string, font size, background and foreground colours
 * and a MoveToCenter flag on top of the node position and margin. Each setter notifies only on a
 * real change, and Text is compared ordinally.
 */
using System;
using Common.Enum;

namespace Common.ViewModels.Drawing
{
    public class TextNodeViewModel : NodeViewModel
    {
        private string _text;
        public string Text
        {
            get => _text;
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal))
                    return;

                _text = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at zero until a size is assigned.
        /// </summary>
        private double _fontSize;
        public double FontSize
        {
            get => _fontSize;
            set
            {
                if (_fontSize == value)
                    return;

                _fontSize = value;
                OnPropertyChanged();
            }
        }

        private Color _background = Color.None;
        public Color Background
        {
            get => _background;
            set
            {
                if (_background == value)
                    return;

                _background = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Background starts at Color.None, but the foreground starts at Color.MaterialDesignBody,
        /// so new text nodes get that colour unless ForeGround is set.
        /// </summary>
        private Color _foreground = Color.MaterialDesignBody;
        public Color ForeGround
        {
            get => _foreground;
            set
            {
                if (_foreground == value)
                    return;

                _foreground = value;
                OnPropertyChanged();
            }
        }

        private bool _moveToCenter;
        public bool MoveToCenter
        {
            get => _moveToCenter;
            set
            {
                if (_moveToCenter == value)
                    return;

                _moveToCenter = value;
                OnPropertyChanged();
            }
        }
    }

}
