/*
 * Wraps a load combination for display. Its identity, number, name, active flag, type and print
 * flag are copied once at construction. Only Print can be edited, and each change is written back
 * to the wrapped object. The load cases collection lives only on the view model.
 */
using System;
using System.Collections.ObjectModel;
using Common.ViewModels.Base;
using Domain.Models.Dimension.LoadCombination;
using DataStructureDimension.Enums;

namespace PREFAB.ViewModels.LoadCombination
{
    public class LoadCombinationViewModel : BaseViewModel
    {
        /// <summary>
        /// Held so that Print changes can be written back to it.
        /// </summary>
        private readonly ILoadCombination loadCombination;

        public LoadCombinationViewModel(ILoadCombination loadCombination)
        {
            this.loadCombination = loadCombination;
            Guid = loadCombination.Guid;
            Number = loadCombination.Number;
            Name = loadCombination.Name;
            Active = loadCombination.Active;
            // Goes through the setter. A stored true differs from the field's default, so it is
            // written back to the wrapped object; a stored false returns early.
            Print = loadCombination.Print;
            LoadCombinationType = loadCombination.LoadCombinationType;
        }

        public Guid Guid { get; }

        public string Name { get; }

        public int Number { get; }

        public bool Active { get; }

        public LoadCombinationType LoadCombinationType { get; }

        private bool print;
        public bool Print
        {
            get => print;
            set
            {
                if (print == value)
                {
                    return;
                }

                print = value;
                OnPropertyChanged(nameof(Print));
                // Runs after the notification, so listeners are told of the new value before the
                // wrapped object receives it.
                loadCombination.Print = value;
            }
        }

        private ObservableCollection<LoadCaseViewModel> loadCases = new ObservableCollection<LoadCaseViewModel>();
        public ObservableCollection<LoadCaseViewModel> LoadCases
        {
            get => loadCases;
            set
            {
                if (Equals(loadCases, value))
                {
                    return;
                }

                loadCases = value;
                OnPropertyChanged(nameof(LoadCases));
            }
        }
    }
}
