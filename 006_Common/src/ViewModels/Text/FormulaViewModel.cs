/*
 * Extends the shared input styling with a formula string and a font size, each raising a change
 * notification only when its value differs. The formula is compared ordinally, so text that
 * differs only in case or culture still counts as a change.
 */
using System;
using Common.Enum;

namespace Common.ViewModels.Text
{
    public sealed class FormulaViewModel : InputViewModel
    {
        private string formula;

        #region Public Properties

        /// <summary>
        /// Gets or sets <see cref="formula"/>
        /// </summary>
        public string Formula
        {
            get => formula;
            set
            {
                if (string.Equals(formula, value, StringComparison.Ordinal))
                    return;

                formula = value;

                OnPropertyChanged(nameof(Formula));
            }
        }


        /// <summary>
        /// Gets or sets <see cref="fontSize"/>
        /// </summary>
        public FontSize FontSize
        {
            get => fontSize;
            set
            {
                if (fontSize == value)
                    return;

                fontSize = value;

                OnPropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Starts at FontSize.Regular, so a new formula item shows regular size until one is set.
        /// </summary>
        private FontSize fontSize = FontSize.Regular;

        #endregion
    }
}
