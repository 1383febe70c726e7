/*
 * A node below the top level. Its UserManualTreeView hides the base property with a separate
 * collection, so a reference typed as this class reaches a different list than one typed as
 * TreeViewLevelViewModel.
 */
using System.Collections.ObjectModel;

namespace PREFAB.UserManual.ViewModels
{
    public class TreeViewSubLevelViewModel : TreeViewLevelViewModel
    {
        private ObservableCollection<TreeViewSubLevelViewModel> _usermanualTreeView =
            new ObservableCollection<TreeViewSubLevelViewModel>();

        public new ObservableCollection<TreeViewSubLevelViewModel> UserManualTreeView
        {
            get => _usermanualTreeView;
            set
            {
                if (Equals(_usermanualTreeView, value)) return;
                _usermanualTreeView = value;
                OnPropertyChanged(nameof(UserManualTreeView));
            }
        }
    }
}
