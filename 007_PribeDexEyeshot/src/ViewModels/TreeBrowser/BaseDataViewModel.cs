/*
 * Backs one node of a tree browser and keeps each node linked to its parent. Adding a node to
 * Children sets its Parent and subscribes to its PropertyChanged events. Changes to
 * HasSelectedElements and to expansion state then travel up the parent chain. Enumerating a node
 * yields the Guids of the ElementDataViewModel nodes beneath it, found depth-first. The
 * ExpandAllChildCommand and CollapsingAllChildCommand commands walk downward through the subtree.
 * Each IsExpanded change they make also notifies every ancestor, so AreAllDescendantsExpanded
 * stays current at every level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using PribeDex.Eyeshot.Helpers;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
    public class BaseDataViewModel : BaseViewModel, IEnumerable<Guid>
    {
        /// <summary>
        /// The collection instance is never replaced; the Children setter copies items into it, so
        /// the CollectionChanged subscription made in the constructor lasts for the node's
        /// lifetime.
        /// </summary>
        private readonly ObservableCollection<BaseDataViewModel> children = new();
        private bool isExpanded;
        private string name;
        private bool hasSelectedElements;
        private bool isSelected;
        private BaseDataViewModel parent;

        public BaseDataViewModel(NodeType nodeType)
        {
            children.CollectionChanged += ChildrenCollectionChanged;
            name = string.Empty;
            NodeType = nodeType;
            Parent = null;
            children.Clear();
        }

        /// <summary>
        /// Each read builds a new RelayCommand, which is why the Children setter raises change
        /// notifications for both command properties.
        /// </summary>
        public ICommand ExpandAllChildCommand => new RelayCommand(ExpandChildrenRecursive);

        public ICommand CollapsingAllChildCommand => new RelayCommand(CollapsingChildrenRecursive);

        public BaseDataViewModel(BaseDataViewModel parent, string name, NodeType nodeType) : this(nodeType)
        {
            Parent = parent;
            this.name = name;
        }

        public ObservableCollection<BaseDataViewModel> Children
        {
            get => children;
            set
            {
                // Assigning the node's own collection returns here; otherwise the Clear below
                // would empty the source before its items were copied back.
                if (Equals(children, value))
                {
                    return;
                }

                // Handlers are detached by hand because Clear raises a Reset event, and
                // ChildrenCollectionChanged acts only on Add and Remove.
                foreach (var child in children)
                {
                    child.PropertyChanged -= OnChildPropertyChanged;
                }

                children.Clear();
                if (value != null)
                {
                    foreach (var child in value)
                    {
                        // Each Add raises an Add event, so ChildrenCollectionChanged sets the
                        // child's Parent to this node and subscribes to it.
                        children.Add(child);
                    }
                }

                OnPropertyChanged(nameof(ExpandAllChildCommand));
                OnPropertyChanged(nameof(CollapsingAllChildCommand));
                OnPropertyChanged(nameof(AreAllDescendantsExpanded));
                OnPropertyChanged();
            }
        }

        public bool HasSelectedElements
        {
            get => hasSelectedElements;
            set
            {
                if (hasSelectedElements == value)
                {
                    return;
                }

                hasSelectedElements = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Recurses depth-first in child order; an ElementDataViewModel contributes only its own
        /// Guid and its children are not visited, while any other node contributes nothing itself.
        /// </summary>
        private static void AddChildrenToList(BaseDataViewModel node, List<Guid> children)
        {
            foreach (var child in node.Children)
            {
                if (child is ElementDataViewModel element)
                {
                    children.Add(element.ElementGuid);
                }
                else
                {
                    AddChildrenToList(child, children);
                }
            }
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (isExpanded == value)
                {
                    return;
                }

                isExpanded = value;
                OnPropertyChanged(nameof(AreAllDescendantsExpanded));
                OnPropertyChanged();

                // Ancestors recompute AreAllDescendantsExpanded before the upward expansion below.
                // Expanding a node also expands each ancestor recursively through this setter, but
                // collapsing leaves ancestors open.
                Parent?.OnChildExpansionChanged();
                if (Parent is not null && isExpanded)
                {
                    Parent.IsExpanded = true;
                }
            }
        }

        public void OnChildExpansionChanged()
        {
            OnPropertyChanged(nameof(AreAllDescendantsExpanded));
            Parent?.OnChildExpansionChanged();
        }

        /// <summary>
        /// All over an empty sequence is true, so a leaf reports true whether or not it is
        /// expanded. A node with children needs itself, every child and every deeper descendant
        /// expanded; for example, an expanded parent with one collapsed leaf child reports false.
        /// </summary>
        public bool AreAllDescendantsExpanded =>
            Children == null || Children.All(c => c.IsExpanded && c.AreAllDescendantsExpanded && IsExpanded);

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The ordinal check runs before null is mapped to empty, so assigning null when
                // the name is already empty still raises a notification.
                name = value ?? string.Empty;
                OnPropertyChanged();
            }
        }

        public NodeType NodeType { get; }

        public BaseDataViewModel Parent
        {
            get => parent;
            set
            {
                if (Equals(parent, value))
                {
                    return;
                }

                parent = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The collected Guids come only from descendants, never from the node passed in, even when
        /// it is itself an ElementDataViewModel.
        /// </summary>
        public static List<Guid> GetAllIds(BaseDataViewModel node)
        {
            var children = new List<Guid>();
            AddChildrenToList(node, children);
            return children;
        }

        public IEnumerator<Guid> GetEnumerator() => GetAllIds(this).GetEnumerator();
        
        /// <summary>
        /// Setting IsExpanded on each child notifies its ancestors. The final notification makes
        /// this node re-evaluate after the whole subtree has changed.
        /// </summary>
        private void ExpandChildrenRecursive()
        {
            IsExpanded = true;
            foreach (var child in children)
            {
                child.ExpandChildrenRecursive();
            }
            OnPropertyChanged(nameof(AreAllDescendantsExpanded));
        }

        private void CollapsingChildrenRecursive()
        {
            IsExpanded = false;
            foreach (var child in children)
            {
                child.CollapsingChildrenRecursive();
            }
            OnPropertyChanged(nameof(AreAllDescendantsExpanded));
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        
        /// <summary>
        /// Remove only detaches the handler; the removed child's Parent is left pointing at this
        /// node.
        /// </summary>
        private void ChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (BaseDataViewModel newChild in e.NewItems!)
                {
                    newChild.Parent = this;
                    newChild.PropertyChanged += OnChildPropertyChanged;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (BaseDataViewModel oldChild in e.OldItems!)
                {
                    oldChild.PropertyChanged -= OnChildPropertyChanged;
                }
            }
        }
        
        private void OnChildPropertyChanged(object? sender, PropertyChangedEventArgs? e)
        {
            // Only HasSelectedElements notifications are forwarded; everything else a child raises
            // is ignored here.
            if (e.PropertyName != InfoExtractor.GetName(()=>HasSelectedElements))
            {
                return;
            }

            if (sender is BaseDataViewModel child)
            {
                // The parent takes the value of whichever child changed last, not an aggregate. If
                // child A is true and child B then turns false, the parent becomes false. Its own
                // setter raises the event again, so the value climbs to the root.
                HasSelectedElements = child.HasSelectedElements;
            }
        }
    }
}
