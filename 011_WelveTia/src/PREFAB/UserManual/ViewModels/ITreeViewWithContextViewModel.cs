/*
 * Holds the manual's view models, the navigation tree and the selected item, all as settable
 * properties.
 */
using PREFAB.UserManual.Builder.Interface;
using System.Collections.ObjectModel;

namespace PREFAB.UserManual.ViewModels
{
  public interface ITreeViewWithContextViewModel
  {
    ObservableCollection<IXamlViewModel> XamlViewModels { get; set; }

    ObservableCollection<TreeViewLevelViewModel> UserManualTreeView { get; set; }
    IXamlViewModel SelectedViewModelItem { get; set; }
  }
}
