/*
 * Sorts load combination view models into one group for each load combination type that has
 * entries, in a fixed order of types. It also keeps a tri-state select-all flag. The flag is true
 * when every group reports all selected, false when every group reports none, and null otherwise.
 * Groups report changes through PropertyChanged handlers that are attached as they enter the
 * collection. The command pushes the flag down as Print on each active combination.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using DataStructureDimension.Enums;

namespace PREFAB.ViewModels.LoadCombination
{
    public class LoadCombinationTypeViewModel : BaseViewModel
    {
        public LoadCombinationTypeViewModel(List<LoadCombinationViewModel> loadCombinationViewModels)
        {
            // Subscribed before the AddType calls, so each group added below gets its handler from
            // CollectionChangedMethod.
            LoadCombinations.CollectionChanged +=
                CollectionChangedMethod;

            // This call order sets the order of the groups in LoadCombinations.
            AddType(loadCombinationViewModels,
                LoadCombinationType.Characteristic);

            AddType(loadCombinationViewModels,
                LoadCombinationType.Frequent);
            
            AddType(loadCombinationViewModels,
                LoadCombinationType.QuasiPermanent);

            AddType(loadCombinationViewModels,
                LoadCombinationType.Ultimate);

            AddType(loadCombinationViewModels,
                LoadCombinationType.Accident);

            AddType(loadCombinationViewModels,
                LoadCombinationType.AccidentSeismic);

            // The flag is computed from the groups at construction; no Print value is changed.
            Update();
        }

        private ObservableCollection<LoadCombinationViewModels> loadCombinations = new ObservableCollection<LoadCombinationViewModels>();
        public ObservableCollection<LoadCombinationViewModels> LoadCombinations
        {
            get => loadCombinations;
            set
            {
                if (Equals(loadCombinations, value))
                {
                    return;
                }

                loadCombinations = value;
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelectedCommand));
                OnPropertyChanged(nameof(LoadCombinations));
            }
        }

        private void AddType(List<LoadCombinationViewModel> loadCombinationViewModels, LoadCombinationType type)
        {
            var vm = new LoadCombinationViewModels(loadCombinationViewModels, type);
            // Groups whose LoadCombinations is empty are never added, so they take no part in
            // Update.
            if (vm.LoadCombinations.Any())
            {
                LoadCombinations.Add(vm);
            }
        }

        /// <summary>
        /// Null means mixed: some groups report all selected and others do not.
        /// </summary>
        private bool? isAllLoadCombinationsSelected = false;

        public bool? IsAllLoadCombinationsSelected  
        {
            get => isAllLoadCombinationsSelected;
            set
            {
                if (isAllLoadCombinationsSelected == value)
                {
                    return;
                }

                isAllLoadCombinationsSelected = value;
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelectedCommand));
                OnPropertyChanged(nameof(IsAllLoadCombinationsSelected));
            }
        }

        /// <summary>
        /// A new RelayCommand is created on every read of this property.
        /// </summary>
        public ICommand IsAllLoadCombinationsSelectedCommand => new RelayCommand(SetLoadCombinationsSelection);

        private void CollectionChangedMethod(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added and removed groups are handled separately, so a group gets the handler while
            // it is in the collection and loses it when removed.
            if (e.NewItems != null)
            {
                foreach (LoadCombinationViewModels vm in e.NewItems)
                {
                    vm.PropertyChanged +=
                        PrintPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (LoadCombinationViewModels vm in e.OldItems)
                {
                    vm.PropertyChanged -=
                        PrintPropertyChanged;
                }
            }
        }

        private void PrintPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the group's own aggregate flag matters; other property changes from a group are
            // ignored.
            if (e.PropertyName != nameof(LoadCombinationViewModels.IsAllLoadCombinationsSelected))
            {
                return;
            }

            Update();
        }

        public void SetLoadCombinationsSelection()
        {
            // Null is the indeterminate state. Nothing is pushed down; the flag is recomputed from
            // the groups instead.
            if (!IsAllLoadCombinationsSelected.HasValue)
            {
                Update();
                return;
            }


            var isPrintSelected = IsAllLoadCombinationsSelected.Value;

            // Inactive combinations are skipped, so they keep their Print value.
            var loadCombinations = LoadCombinations.SelectMany(x => x.LoadCombinations).Where(x => x.Active);

            foreach (var loadCombination in loadCombinations)
            {
                // Goes through LoadCombinationViewModel.Print, which also writes the value to the
                // wrapped load combination.
                loadCombination.Print = isPrintSelected;
            }
        }

        private void Update()
        {
            // With no groups both All checks hold and the first one wins, giving true. Example:
            // groups reporting true and false give null.
            if (LoadCombinations.All(x => x.IsAllLoadCombinationsSelected == true))
            {
                IsAllLoadCombinationsSelected = true;
                return;
            }

            if (LoadCombinations.All(x => x.IsAllLoadCombinationsSelected == false))
            {
                IsAllLoadCombinationsSelected = false;
                return;
            }

            IsAllLoadCombinationsSelected = null;
        }
    }
}
