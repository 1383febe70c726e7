using System;
using Common.ViewModels.Base;

namespace Common.ViewModels.List

{
    /// <summary>
    /// View model for latex formulas
    /// </summary>
    public sealed class LatexViewModel : BaseViewModel
    {
        private int id;
        private string hint;
        private double value;
        private string latexVariable;
        private string latexUnit;
        private string tooltip;

        /// <summary>
        /// The internal id of the liste item
        /// </summary>
        public int Id
        {
            get => id;
            set
            {
                if (id == value)
                {
                    return;
                }
                id = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The hint telling the end user what the value in the text field is used for
        /// </summary>
        public string Hint
        {
            get => hint;
            set
            {
                if (string.Equals(hint, value, StringComparison.Ordinal))
                {
                    return;
                }
                hint = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The value
        /// </summary>
        public double Value
        {
            get => value;
            set
            {
                // Exact double comparison; NaN never equals itself, so setting NaN again always
                // raises PropertyChanged.
                if (this.value == value)
                {
                    return;
                }
                this.value = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The variable shown in the formula
        /// </summary>
        public string LatexVariable
        {
            get => latexVariable;
            set
            {
                if (string.Equals(latexVariable, value, StringComparison.Ordinal))
                {
                    return;
                }
                latexVariable = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The unit shown at the end of the formula next to the variable
        /// </summary>
        public string LatexUnit
        {
            get => latexUnit;
            set
            {
                if (string.Equals(latexUnit, value, StringComparison.Ordinal))
                {
                    return;
                }
                latexUnit = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The tooltip shown when hovering over the formula
        /// </summary>
        public string Tooltip
        {
            get => tooltip;
            set
            {
                if (string.Equals(tooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                tooltip = value;
                OnPropertyChanged();
            }
        }
    }
}
