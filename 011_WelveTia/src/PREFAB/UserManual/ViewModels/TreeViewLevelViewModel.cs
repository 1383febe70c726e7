/*
 * Holds one top-level node of the user-manual tree: a header, a tooltip, an icon and a collection
 * of child nodes. Each property raises a change notification only when the new value differs from
 * the stored one. The internal XamlViewModel field links the node back to the content item it was
 * made from, and it is set directly without any notification.
 */
using System.Collections.ObjectModel;
using Common.Icon;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;

namespace PREFAB.UserManual.ViewModels
{
    public class TreeViewLevelViewModel : BaseViewModel
    {
        /// <summary>
        /// Set through an object initializer when the tree is built; changing it later raises no
        /// PropertyChanged.
        /// </summary>
        internal IXamlViewModel XamlViewModel;
        private string _header;
        private string _toolTip;
        private IIconViewModel _icon;

        /// <summary>
        /// Starts as an empty collection, so callers can add children without creating it first.
        /// </summary>
        private ObservableCollection<TreeViewSubLevelViewModel> _userManualTreeView =
            new ObservableCollection<TreeViewSubLevelViewModel>();

        public string Header
        {
            get => _header;
            set
            {
                if (string.Equals(_header, value)) return;
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        public string ToolTip
        {
            get => _toolTip;
            set
            {
                if (string.Equals(_toolTip, value)) return;
                _toolTip = value;
                OnPropertyChanged(nameof(ToolTip));
            }
        }

        public IIconViewModel Icon
        {
            get => _icon;
            set
            {
                if (Equals(_icon, value)) return;
                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }

        public ObservableCollection<TreeViewSubLevelViewModel> UserManualTreeView
        {
            get => _userManualTreeView;
            set
            {
                if (Equals(_userManualTreeView, value)) return;
                _userManualTreeView = value;
                OnPropertyChanged(nameof(UserManualTreeView));
            }
        }
    }
}
