/*
 * Base class for text-list items, holding the foreground color, horizontal and vertical alignment
 * and margin values that FormulaViewModel and ImageViewModel inherit. Value setters compare with
 * ==, while Margin compares list references through Equals. So assigning a new list with the same
 * numbers still notifies, and editing entries inside the current list raises nothing.
 */
using System.Collections.Generic;
using Common.Enum;
using Common.ViewModels.Base;

namespace Common.ViewModels.Text
{
    public class InputViewModel : BaseViewModel
    {
        private Color foreGround;
        private HorizontalAlignmentEnum horizontalAlignment;
        /// <summary>
        /// No default is assigned, so Margin stays null until set, and the number of entries the
        /// list should hold is not enforced here.
        /// </summary>
        private List<double> margin;
        private VerticalAlignmentEnum verticalAlignment;
        #region Public Properties

        /// <summary>
        /// Gets or sets <see cref="foreGround"/>
        /// </summary>
        public Color ForeGround
        {
            get => foreGround;
            set
            {
                if (foreGround == value)
                    return;

                foreGround = value;

                OnPropertyChanged(nameof(ForeGround));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="horizontalAlignment"/>
        /// </summary>
        public HorizontalAlignmentEnum HorizontalAlignment
        {
            get => horizontalAlignment;
            set
            {
                if (horizontalAlignment == value)
                    return;

                horizontalAlignment = value;

                OnPropertyChanged(nameof(HorizontalAlignment));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="verticalAlignment"/>
        /// </summary>
        public VerticalAlignmentEnum VerticalAlignment
        {
            get => verticalAlignment;
            set
            {
                if (verticalAlignment == value)
                    return;

                verticalAlignment = value;

                OnPropertyChanged(nameof(VerticalAlignment));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="margin"/>
        /// </summary>
        public List<double> Margin
        {
            get => margin;
            set
            {
                // List<T> does not override Equals, so this is a reference comparison, not a
                // comparison of contents.
                if (Equals(margin, value))
                    return;

                margin = value;

                OnPropertyChanged(nameof(Margin));
            }
        }

        #endregion
    }
}
