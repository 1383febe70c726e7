/*
 * Adds image height, width and a style string to the shared input styling inherited from
 * InputViewModel. Every setter skips unchanged values and otherwise notifies bindings under its
 * own property name.
 */
using System;

namespace Common.ViewModels.Text
{
    public sealed class ImageViewModel : InputViewModel
    {
        /// <summary>
        /// Both dimensions start at zero and are not range-checked here, so any int, including zero
        /// or a negative value, reaches the bindings.
        /// </summary>
        private int height;
        private int width;
        private string style;

        #region Public Properties

        /// <summary>
        /// Gets or sets <see cref="height"/>
        /// </summary>
        public int Height
        {
            get => height;
            set
            {
                if (height == value)
                    return;

                height = value;

                OnPropertyChanged(nameof(Height));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="width"/>
        /// </summary>
        public int Width
        {
            get => width;
            set
            {
                if (width == value)
                    return;

                width = value;

                OnPropertyChanged(nameof(Width));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="style"/>
        /// </summary>
        public string Style
        {
            get => style;
            set
            {
                // Ordinal comparison treats null and an empty string as different, so switching
                // between them raises a notification.
                if (string.Equals(style, value, StringComparison.Ordinal))
                    return;

                style = value;

                OnPropertyChanged(nameof(Style));
            }
        }

        #endregion
    }
}
