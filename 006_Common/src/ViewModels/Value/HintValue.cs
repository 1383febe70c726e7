/*
 * Pairs a numeric value with a hint string for data binding, raising a change notification under
 * each property name only when the stored value differs.
 */
using System;
using Common.ViewModels.Base;

namespace Common.ViewModels.Value
{
    public sealed class HintValue : BaseViewModel
    {
        private string hint;
        private double value;

        #region Public Properties

        /// <summary>
        ///     Gets or sets <see cref="hint" />
        /// </summary>
        public string Hint
        {
            get => hint;
            set
            {
                if (string.Equals(hint, value, StringComparison.Ordinal))
                    return;

                hint = value;

                OnPropertyChanged(nameof(Hint));
            }
        }


        /// <summary>
        ///     Gets or sets <see cref="value" />
        /// </summary>
        public double Value
        {
            get => value;
            set
            {
                // Exact double equality is used, and NaN never equals itself, so assigning NaN
                // again always raises a notification.
                if (this.value == value)
                    return;

                this.value = value;

                OnPropertyChanged(nameof(Value));
            }
        }

        #endregion
    }
}
