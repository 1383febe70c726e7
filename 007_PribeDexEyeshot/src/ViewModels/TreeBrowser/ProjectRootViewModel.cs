/*
 * Builds and indexes the browser tree for a project. The constructor flattens every storey element
 * into CoreElementList. GenerateProjectTree then rebuilds Root as one project node with a storeys
 * group and a grid-lines group, fills two GUID-to-leaf dictionaries from it, and restores
 * expansion from a list of (parent name, node name) pairs. GetSelectedElements reads only the
 * storey dictionary, so it returns nothing until GenerateProjectTree has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.TreeBrowserData;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
    public class ProjectRootViewModel
    {
        public ProjectRootViewModel(ProjectRootData project)
        {
            this.Project = project;
            SetupElementList(this.Project);
        }

        /// <summary>
        /// Built from storeys only, so grid-line elements are not in it; an element listed in two
        /// categories appears twice.
        /// </summary>
        public ReadOnlyCollection<ElementData> CoreElementList { get; private set; }

        /// <summary>
        /// Storey leaves keyed by GUID. It is cleared and refilled by each GenerateProjectTree call
        /// rather than replaced, so references held elsewhere stay current.
        /// </summary>
        public Dictionary<Guid, ElementDataViewModel> ElementDictionary { get; private set; } = new Dictionary<Guid, ElementDataViewModel>();

        /// <summary>
        /// Grid-line leaves keyed by GUID. They are separate view model instances from any storey
        /// leaf for the same element.
        /// </summary>
        public Dictionary<Guid, ElementDataViewModel> GridLinesElementDictionary { get; private set; } = new Dictionary<Guid, ElementDataViewModel>();

        public ProjectRootData Project { get; private set; }

        /// <summary>
        /// Cleared and refilled in place, so a bound view sees the rebuild through collection
        /// notifications.
        /// </summary>
        public ObservableCollection<BaseDataViewModel> Root { get; private set; } = new ObservableCollection<BaseDataViewModel>();


        public void GenerateProjectTree(List<Tuple<string, string>> expandedTreeItems)
        {
            if (this.Root == null)
            {
                this.Root = new ObservableCollection<BaseDataViewModel>();
            }
            else
            {
                this.Root.Clear();
            }

            var p = new ProjectViewModel();
            var gl = new GridLinesViewModel(p);
            var s = new StoreysViewModel(p);

            foreach (var kvStorey in Project.Storeys)
            {
                var sv = new StoreyViewModel(kvStorey.Value, s,
                    (expandedTreeItems != null && expandedTreeItems.Any()) == false) { IsExpanded = true };
                s.Children.Add(sv);
            }

            foreach (var kvGridLine in Project.GridLines)
            {
                var gridLineViewModel = new GridLineViewModel(kvGridLine.Value, gl, false) { IsExpanded = true };
                gl.Children.Add(gridLineViewModel);
            }

            p.Children.Add(s);
            p.Children.Add(gl);

            Root.Add(p);
            SetupElementDictionary();
            // Root[0].Children are the storeys and grid-lines groups, and their children are the
            // storey and grid-line nodes. This collapses every level node before ExpandTreeItems
            // applies the saved state.
            foreach (var storeyNode in Root[0].Children)
            {
                foreach (var elementNode in storeyNode.Children)
                {
                    elementNode.IsExpanded = false;
                }
            }

            // With a null list nothing is re-expanded; with an empty list every non-leaf node
            // below the project is collapsed.
            ExpandTreeItems(Root[0], expandedTreeItems);
        }

        /// <summary>
        /// Only storey leaves are checked, in dictionary order; a selected grid-line leaf is not
        /// returned.
        /// </summary>
        public List<ElementDataViewModel> GetSelectedElements()
        {
            List<ElementDataViewModel> selectedElements = new List<ElementDataViewModel>();
            foreach (var kvElement in ElementDictionary)
            {
                if (kvElement.Value.IsSelected)
                {
                    selectedElements.Add(kvElement.Value);
                }
            }

            return selectedElements;
        }

        /// <summary>
        /// Public, so it can rebuild CoreElementList on its own; it changes neither Project nor the
        /// tree.
        /// </summary>
        public void SetupElementList(ProjectRootData project)
        {
            var elementDataList = new List<ElementData>();
            foreach (var kvStorey in project.Storeys)
            {
                foreach (var elementCategory in kvStorey.Value.ElementCategories)
                {
                    elementDataList.AddRange(elementCategory.Elements);
                }
            }

            CoreElementList = new ReadOnlyCollection<ElementData>(elementDataList);
        }

        /// <summary>
        /// Walks a fixed depth (project, group, level node, category, list, leaf) and skips nodes
        /// of other types. Indexer assignment means a duplicate GUID replaces the earlier leaf
        /// instead of throwing.
        /// </summary>
        private void SetupElementDictionary()
        {
            ElementDictionary.Clear();
            GridLinesElementDictionary.Clear();

            if (Root.Count <= 0)
            {
                return;
            }
            
            var rootStoreys = Root[0].Children.FirstOrDefault(x => x.NodeType == NodeType.Storeys);
            if (rootStoreys != null)
            {
                foreach (var v in rootStoreys.Children)
                {
                    var loops = v.Children.OfType<ElementCategoryDataViewModel>();
                    foreach (var elementCategoryViewModel in loops)
                    {
                        var dataLists = elementCategoryViewModel.Children.OfType<ElementDataListViewModel>();
                        foreach (var elementDataListViewModel in dataLists)
                        {
                            foreach (var childNode in elementDataListViewModel.Children)
                            {
                                if (childNode is ElementDataViewModel element)
                                {
                                    ElementDictionary[element.ElementGuid] = element;
                                }
                            }
                        }
                    }
                }
            }

            var gridLines = Root[0].Children.FirstOrDefault(x => x.NodeType == NodeType.GridLines);
            if (gridLines != null)
            {
                foreach (var v in gridLines.Children)
                {
                    var loops = v.Children.OfType<ElementCategoryDataViewModel>();
                    foreach (var elementCategoryViewModel in loops)
                    {
                        var dataLists = elementCategoryViewModel.Children.OfType<ElementDataListViewModel>();
                        foreach (var elementDataListViewModel in dataLists)
                        {
                            foreach (var childNode in elementDataListViewModel.Children)
                            {
                                if (childNode is ElementDataViewModel element)
                                {
                                    GridLinesElementDictionary[element.ElementGuid] = element;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Post-order walk: children are handled before their own flag is set, and leaves are
        /// skipped. A node is expanded only if the list holds the pair (its parent's Name, its
        /// Name), compared by value. For a list node both parts are the category label, since the
        /// list copies its parent's name.
        /// </summary>
        private static void ExpandTreeItems(BaseDataViewModel node, ICollection<Tuple<string, string>> expandedItems)
        {
            if (expandedItems == null)
            {
                return;
            }

            foreach (var v in node.Children)
            {
                if (v is ElementDataViewModel)
                {
                    continue;
                }

                ExpandTreeItems(v, expandedItems);
                v.IsExpanded = expandedItems.Contains(new Tuple<string, string>(v.Parent.Name, v.Name));
            }
        }
    }
}
