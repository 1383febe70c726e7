/*
 * Turns a flat, ordered list of manual content items into a tree of headings up to three levels
 * deep. It keeps the full item list and the currently selected item beside that tree. The
 * constructor does all the work in one pass; the properties only store values and raise change
 * notifications when the value differs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Common.ViewModels.Base;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.ViewModels
{
    public class TreeViewWithContextViewModel : BaseViewModel, ITreeViewWithContextViewModel
    {
        #region Fields

        private ObservableCollection<IXamlViewModel> _xamlViewModels;
        private ObservableCollection<TreeViewLevelViewModel> _userManualTreeView;
        private IXamlViewModel _selectedViewModelItem;

        #endregion

        #region Constructor

        public TreeViewWithContextViewModel(List<IXamlViewModel> xamlItems)
        {
            UserManualTreeView = new ObservableCollection<TreeViewLevelViewModel>();
            // Copies the incoming items into a new observable collection, and the loop below walks
            // that copy.
            XamlViewModels = new ObservableCollection<IXamlViewModel>(xamlItems);

            // These remember the most recent section and subsection, so each heading attaches to
            // the last heading one level above it. Example: Section A, Sub B, SubSub C, String D,
            // Section E, Sub F gives A{B{C}} and E{F}.
            TreeViewLevelViewModel currentLevel1 = null;
            TreeViewSubLevelViewModel currentLevel2 = null;

            foreach (var xamlItem in XamlViewModels)
                switch (xamlItem)
                {
                    case XamlSectionViewModel xamlSectionViewModel:
                        currentLevel1 = new TreeViewLevelViewModel
                        {
                            Header = xamlSectionViewModel.SlideShowString.Text,
                            Icon = xamlSectionViewModel.Icon,
                            XamlViewModel = xamlSectionViewModel
                        };
                        UserManualTreeView.Add(currentLevel1);
                        break;
                    case XamlSubSectionViewModel xamlSubSectionViewModel:
                        // A subsection seen before any section has no parent, so the
                        // null-conditional add drops it. It still becomes currentLevel2, so the
                        // subsubsections that follow attach to a node that is not in the tree.
                        currentLevel2 = new TreeViewSubLevelViewModel
                        {
                            Header = xamlSubSectionViewModel.SlideShowString.Text,
                            Icon = xamlSubSectionViewModel.Icon,
                            XamlViewModel = xamlSubSectionViewModel
                        };
                        currentLevel1?.UserManualTreeView.Add(currentLevel2);
                        break;
                    // currentLevel2 is not cleared when a new section starts. A subsubsection that
                    // follows a section with no subsection of its own is therefore added under the
                    // previous section's subsection.
                    case XamlSubSubSectionViewModel xamlSubSubSectionViewModel:
                        var currentLevel3 = new TreeViewSubLevelViewModel
                        {
                            Header = xamlSubSubSectionViewModel.SlideShowString.Text,
                            Icon = xamlSubSubSectionViewModel.Icon,
                            XamlViewModel = xamlSubSubSectionViewModel
                        };
                        currentLevel2?.UserManualTreeView.Add(currentLevel3);
                        break;
                    // Body content items produce no tree node; any other item type stops
                    // construction with ArgumentOutOfRangeException.
                    case XamlImageViewModel _:
                    case XamlLatexFunctionViewModel _:
                    case XamlSlideShowViewModel _:
                    case XamlStringViewModel _:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(xamlItem));
                }
        }

        #endregion

        #region Properties

        public ObservableCollection<IXamlViewModel> XamlViewModels
        {
            get => _xamlViewModels;
            set
            {
                if (Equals(_xamlViewModels, value)) return;
                _xamlViewModels = value;
                OnPropertyChanged(nameof(XamlViewModels));
            }
        }

        public ObservableCollection<TreeViewLevelViewModel> UserManualTreeView
        {
            get => _userManualTreeView;
            set
            {
                if (Equals(_userManualTreeView, value)) return;
                _userManualTreeView = value;
                OnPropertyChanged(nameof(UserManualTreeView));
            }
        }

        public IXamlViewModel SelectedViewModelItem
        {
            get => _selectedViewModelItem;
            set
            {
                if (Equals(_selectedViewModelItem, value)) return;
                _selectedViewModelItem = value;
                OnPropertyChanged(nameof(SelectedViewModelItem));
            }
        }

        #endregion
    }
}
