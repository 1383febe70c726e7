using System;
using Common.ViewModels.Base;

namespace Common.ViewModels.List
{
    /// <summary>
    /// View model for a description and a liste item with an enum
    /// </summary>
    public sealed class DescriptionFormulaComboBoxViewModel : BaseViewModel
    {
        /// <summary>
        /// Stored as Enum, so Equals on the setter compares boxed values by type and value.
        /// </summary>
        private System.Enum enumValue;
        private int id;
        private string primaryDescription;
        private string secondaryDescription;
        /// <summary>
        /// Starts as an empty string rather than null so a bound formula renderer gets no null
        /// before a value is set.
        /// </summary>
        private string variable = "";
        private string tooltip;

        /// <summary>
        /// Witch enum value returns this liste item
        /// </summary>
        public System.Enum Enum
        {
            get => enumValue;
            set
            {
                // Object Equals handles a null current value without a NullReferenceException.
                if (Equals(enumValue, value))
                {
                    return;
                }
                enumValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// What is the internal id of the liste item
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
        /// The primary description decribing the liste item,
        /// this is usually the small one
        /// </summary>
        public string PrimaryDescription
        {
            get => primaryDescription;
            set
            {
                // Ordinal comparison; a change of case only is still a change and raises
                // PropertyChanged.
                if (string.Equals(primaryDescription, value, StringComparison.Ordinal))
                {
                    return;
                }
                primaryDescription = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The secondary description decribing the liste item,
        /// this is usually the large one
        /// </summary>
        public string SecondaryDescription
        {
            get => secondaryDescription;
            set
            {
                if (string.Equals(secondaryDescription, value, StringComparison.Ordinal))
                {
                    return;
                }
                secondaryDescription = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Latex variable formula on the item
        /// </summary>
        public string LatexVariable
        {
            get => variable;
            set
            {
                if (string.Equals(variable, value, StringComparison.Ordinal))
                {
                    return;
                }
                variable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tooltip of the description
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
