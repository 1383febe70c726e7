/*
 * Carries a selection change as four read-only lists: guids of elements added and removed, plus
 * names of the storeys and grid lines that the change added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PribeDex.Eyeshot.Element
{
    /// <summary>
    /// Delta between two selection snapshots.
    /// </summary>
    public class ElementSelectionChangedEventArgs : EventArgs
    {
        public readonly ReadOnlyCollection<Guid> Added;
        public readonly ReadOnlyCollection<Guid> Removed;
        public readonly ReadOnlyCollection<string> Storeys;
        public readonly ReadOnlyCollection<string> GridLines;

        /// <summary>
        /// Storeys and GridLines are filled from the added-storey and added-grid-line arguments.
        /// The ReadOnlyCollection wrappers view the caller's lists instead of copying them, so
        /// later changes to those lists show through.
        /// </summary>
        public ElementSelectionChangedEventArgs(IList<Guid> added, IList<Guid> removed, IList<string> addedStoreys,
            IList<string> addedGridLines)
        {
            Added = new ReadOnlyCollection<Guid>(added);
            Removed = new ReadOnlyCollection<Guid>(removed);
            Storeys = new ReadOnlyCollection<string>(addedStoreys);
            GridLines = new ReadOnlyCollection<string>(addedGridLines);
        }
    }
}
