/*
 * Bindable holder for a load case's name, its partial coefficient as text and its self-weight
 * flag. Each setter raises PropertyChanged only when the value changes, and strings are compared
 * ordinally.
 */
using Common.ViewModels.Base;

namespace PREFAB.ViewModels.LoadCombination
{
    public class LoadCaseViewModel : BaseViewModel
    {
        private string name;

        public string Name
        {
            get => name;
            set
            {
                if (System.String.Equals(name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Kept as text with no parsing here; the ordinal comparison treats any character
        /// difference, including case, as a change.
        /// </summary>
        private string partialCoefficientString;

        public string PartialCoefficientString
        {
            get => partialCoefficientString;
            set
            {
                if (string.Equals(partialCoefficientString, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                partialCoefficientString = value;
                OnPropertyChanged(nameof(PartialCoefficientString));
            }
        }

        private bool selfWeight;
        public bool SelfWeight
        {
            get => selfWeight;
            set
            {
                if (selfWeight == value)
                {
                    return;
                }

                selfWeight = value;
                OnPropertyChanged(nameof(SelfWeight));
            }
        }
    }
}
