/*
 * Extends ObservableCollection with bulk adds, removals and replacements that write straight to
 * the inner Items list. Each then raises a single Reset notification, so listeners refresh once
 * per batch instead of once per item. Every bulk method throws on a null argument before it
 * touches the contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Common.ExtensionMethods {
    public sealed class ObservableRangeCollection<T> : ObservableCollection<T> {
        public ObservableRangeCollection()
            : base() {
        }

        public ObservableRangeCollection(
            IEnumerable<T> collection)
            : base(collection) {
        }

        public void AddRange(
            IEnumerable<T> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            foreach (T item in collection) {
                // Writing to Items skips InsertItem, so no per-item CollectionChanged fires and
                // the Reset below is the only notice listeners get.
                Items.Add(item);
            }

            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(
            IEnumerable<T> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            foreach (T item in collection) {
                // Only the first match of each item is removed, and items not present are skipped;
                // Reset is raised in either case.
                Items.Remove(item);
            }

            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Leaves item as the only element.
        /// </summary>
        public void Replace(
            T item) {
            ReplaceRange(
                new[] {
                    item
                });
        }

        public void ReplaceRange(
            IEnumerable<T> collection) {
            if (collection == null) {
                throw new ArgumentNullException("collection");
            }

            Items.Clear();
            foreach (T item in collection) {
                Items.Add(item);
            }

            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
        }
    }
}
