/*
 * Keeps an item list in step with a tree view: whenever the tree selection changes, the list
 * scrolls to show the view model tied to the selected node.
 */
using System.Windows;
using System.Windows.Controls;
using PREFAB.UserManual.ViewModels;
using Common.ExtensionMethods;

namespace PREFAB.Pages
{
    /// <summary>
    /// Interaction logic for XamlContentPresenter.xaml
    /// </summary>
    public partial class XamlContentPresenter : UserControl
    {
        public XamlContentPresenter()
        {
            InitializeComponent();
            MainTreeView.SelectedItemChanged += SelectItem;
        }

        private void SelectItem(object sender, RoutedEventArgs e)
        {
            // Expects the selected tree item to be a TreeViewLevelViewModel; a null selection
            // would make the XamlViewModel access below throw.
            TreeViewLevelViewModel selectedTreeViewLevelViewModel = (TreeViewLevelViewModel)MainTreeView.SelectedItem;
            ItemsControl.ScrollToLast();
            ItemsControl.UpdateLayout();
            ItemsControl.ScrollIntoView(selectedTreeViewLevelViewModel.XamlViewModel);
        }
    }
}
