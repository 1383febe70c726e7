/*
 * Defines a selection holder keyed by element Guid: callers replace, extend or shrink the
 * selection, read it back as ids or as view-model data, and hear about changes through an event.
 */
using System.Collections.Generic;

using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.ViewModels.TreeBrowser;

namespace PribeDex.Eyeshot.Interfaces
{
    /// <summary>
    /// Signature for selection-change notifications, which carry ElementSelectionChangedEventArgs.
    /// </summary>
    public delegate void ElementSelectionChangedEventHandler(object sender, ElementSelectionChangedEventArgs e);

    /// <summary>
    /// Holds the list of current selection (by Id)
    /// </summary>
    public interface IElementHandler
    {
        #region Events

        event ElementSelectionChangedEventHandler ElementSelectionChangedEvent;

        #endregion

        #region Interface Methods

        /// <summary>
        /// Selects all elements
        /// </summary>
        void SelectAll();

        void DeselectAll();

        void Select(System.Guid id);

        void Select(IEnumerable<System.Guid> guidList);

        void AddToSelection(IEnumerable<System.Guid> idList);

        void AddToSelection(System.Guid id);

        void RemoveFromSelection(IEnumerable<System.Guid> idList);

        void RemoveFromSelection(System.Guid id);

        /// <summary>
        /// Applies additions and removals together in one call.
        /// </summary>
        void ChangeSelection(IEnumerable<System.Guid> added, IEnumerable<System.Guid> removed);

        List<System.Guid> GetSelection();

        /// <summary>
        /// Returns view-model data for the selected elements instead of bare ids.
        /// </summary>
        List<ElementDataViewModel> GetSelectionData();

        #endregion

    }
}
