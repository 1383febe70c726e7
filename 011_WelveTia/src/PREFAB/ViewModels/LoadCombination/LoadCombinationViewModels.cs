/*
 * Groups the load combinations of one type and keeps a three-state "select all" flag in step with
 * their Print flags. The constructor attaches a collection handler, which in turn listens to each
 * item's PropertyChanged, and any Print change recomputes the flag through Update. In the other
 * direction, the command pushes the flag's value onto every active item. Inactive items are
 * ignored both ways.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Common.ExtensionMethods;
using Common.ViewModels.Base;
using DataStructureDimension.Enums;
using WelveTia.Services.EnumConverters.Loads;

namespace PREFAB.ViewModels.LoadCombination
{
    public class LoadCombinationViewModels : BaseViewModel
    {
        #region Constructor

        /// <summary>
        ///     Create an instance of the LoadCombinationViewModels class.
        /// </summary>
        /// <param name="viewModels">The original input.</param>
        /// <param name="type">The load combination type.</param>
        public LoadCombinationViewModels(System.Collections.Generic.IEnumerable<LoadCombinationViewModel> viewModels,
            LoadCombinationType type)
        {
            var loadCombinationStringConverter = new LoadCombinationStringConverter();
            // Only the display name of the type is kept; the enum value itself is used just for
            // filtering below.
            LoadCombinationType = loadCombinationStringConverter.GetLoadCombinationTypeName(type);
            // Subscribing before the items are added is required, because this handler hooks each
            // added item's PropertyChanged. Items added before the subscription would not update
            // the flag.
            LoadCombinations.CollectionChanged += CollectionChangedMethod;

            foreach (var viewModel in
                viewModels.Where(x => x.LoadCombinationType == type))
                LoadCombinations.Add(viewModel);

            // The flag is still null here, so this call only derives its first value from the
            // items through Update.
            SetLoadCombinationsSelection();
        }

        #endregion

        #region Fields

        private bool? _isAllLoadCombinationsSelected;
        /// <summary>
        /// The constructor's CollectionChanged subscription is made on this initial instance.
        /// </summary>
        private ObservableCollection<LoadCombinationViewModel> _loadCombinations = new ObservableRangeCollection<LoadCombinationViewModel>();

        #endregion

        #region Properties

        /// <summary>
        ///     Returns True iff all load combinations in the list are selected, returns False iff not a single one of them is
        ///     selected.
        /// </summary>
        public bool? IsAllLoadCombinationsSelected
        {
            get => _isAllLoadCombinationsSelected;
            set
            {
                if (Equals(_isAllLoadCombinationsSelected, value)) return;
                _isAllLoadCombinationsSelected = value;
                // Notification is also raised for the command property, whose getter builds a new
                // RelayCommand each time it is read.
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelectedCommand));
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelected));
            }
        }

        /// <summary>
        ///     Enables or disables all load combinations in the collection.
        /// </summary>
        public ICommand IsAllLoadCombinationsSelectedCommand => new RelayCommand(SetLoadCombinationsSelection);

        /// <summary>
        ///     Collection of load combinations.
        /// </summary>
        public ObservableCollection<LoadCombinationViewModel> LoadCombinations
        {
            get => _loadCombinations;
            set
            {
                if (Equals(_loadCombinations, value)) return;
                _loadCombinations = value;
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelectedCommand));
                OnPropertyChanged(nameof(LoadCombinations));
            }
        }

        /// <summary>
        ///     The name of the load combination type.
        /// </summary>
        public string LoadCombinationType { get; }

        #endregion

        #region Methodes

        private void CollectionChangedMethod(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added items get a Print listener and removed items lose it, so only current members
            // drive the flag.
            if (e.NewItems != null)
                foreach (LoadCombinationViewModel item in e.NewItems)
                    item.PropertyChanged += PrintPropertyChanged;

            if (e.OldItems != null)
                foreach (LoadCombinationViewModel item in e.OldItems)
                    //Removed items
                    item.PropertyChanged -= PrintPropertyChanged;
        }

        private void PrintPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored.
            if (e.PropertyName != nameof(LoadCombinationViewModel.Print))
                return;

            Update();
        }

        /// <summary>
        ///     Sets all load combinations all selected or all deselected, depending on the current value of
        ///     IsAllLoadCombinationsSelected.
        /// </summary>
        public void SetLoadCombinationsSelection()
        {
            // A null flag has no single value to apply, so the flag is recomputed from the items
            // instead.
            if (!IsAllLoadCombinationsSelected.HasValue)
            {
                Update();
                return;
            }

            // The value is read once before the loop because each Print change can call Update and
            // move the flag. For example, setting true on two active false items makes the flag
            // null after the first item, yet the loop keeps applying true.
            var check = IsAllLoadCombinationsSelected.Value;
            foreach (var loadcombination in LoadCombinations.Where(
                         x => x.Active)
        )loadcombination.Print = check;
        }

        private void Update()
        {
            // Only active items count. Active Print values true and false give null; all true give
            // true; all false give false. With no active items, or an empty list, neither branch
            // runs and the flag keeps its value.
            var anyPrint = LoadCombinations.Any(x => x.Print && x.Active);
            var anyNoPrint = LoadCombinations.Any(x => !x.Print && x.Active);

            if (anyPrint && anyNoPrint)
            {
                IsAllLoadCombinationsSelected = null;
            }
            else
            {
                if (anyPrint)
                    IsAllLoadCombinationsSelected = true;

                if (anyNoPrint)
                    IsAllLoadCombinationsSelected = false;
            }
        }

        #endregion
    }
}
