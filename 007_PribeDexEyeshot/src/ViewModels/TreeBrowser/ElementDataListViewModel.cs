/*
 * Holds the element leaves of one category and watches each leaf's property changes, so that
 * HasSelectedElements stays true while at least one leaf is selected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.Helpers;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class ElementDataListViewModel : BaseDataViewModel
	{
        /// <summary>
        /// Reuses the parent's name, so the list node shows the same label as its category.
        /// </summary>
        public ElementDataListViewModel(IEnumerable<ElementData> list, BaseDataViewModel parent) : base(parent, parent.Name, NodeType.ElementList)
		{
			foreach (var e in list)
			{
				var child = new ElementDataViewModel(e, this);
				child.PropertyChanged += OnChildPropertyChanged;
				Children.Add(child);
			}
			// A separate copy made after all leaves are added; later changes to Children do not
			// reach it.
			FilteredChildren = new ObservableCollection<BaseDataViewModel>(Children);
        }

        public ObservableCollection<BaseDataViewModel> FilteredChildren { get; }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
		    // Ignores every property change other than IsSelected, matched by the name
		    // InfoExtractor gives for the IsSelected expression.
		    if (propertyChangedEventArgs.PropertyName != InfoExtractor.GetName(() => IsSelected))
		    {
		        return;
            }

            // Rescans all leaves rather than keeping a count, so the flag stays right when several
            // leaves change in turn.
            HasSelectedElements = Children.Any(vm => vm.IsSelected);
        }
    }
}
