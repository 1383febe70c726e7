/*
 * Keeps the viewport's element selection. allElements holds a selected flag per element guid, and
 * selectionOrder holds the order in which elements became selected. Every public select or
 * deselect call funnels into ChangeSelection, which splits storey and grid line ids off the added
 * list, reconciles additions against removals, updates flags and order, redraws axis arrows for
 * selected covers and raises the event. SetElementDictionary must run first, and ViewportViewModel
 * must be set before any selection call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Geometry;

using devDept.Eyeshot.Entities;

using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Covers;

using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.ViewModels;
using PribeDex.Eyeshot.ViewModels.TreeBrowser;
using PribeDex.Eyeshot.TreeBrowserData;

using Color = System.Drawing.Color;

namespace PribeDex.Eyeshot.Selection
{
  public class ElementHandler : IElementHandler
  {
    #region Fields

    /// <summary>
    /// Ordered selected element ids; GetSelection and the cover arrows follow this order, not the
    /// key order of allElements.
    /// </summary>
    private readonly List<Guid> selectionOrder = new List<Guid>();
    private Dictionary<Guid, bool> allElements = new Dictionary<Guid, bool>();
    private Dictionary<Guid, ElementDataViewModel> allElementsData = new Dictionary<Guid, ElementDataViewModel>();
    private Dictionary<Guid, StoreyData> allStoreysData = new Dictionary<Guid, StoreyData>();
    private Dictionary<Guid, GridLineData> allGridLinesData = new Dictionary<Guid, GridLineData>();

    #endregion

    #region Properties

    internal ViewportViewModel ViewportViewModel;

    #endregion

    #region Event methods

    public event ElementSelectionChangedEventHandler ElementSelectionChangedEvent;

    #endregion

    #region Public methods

    /// <summary>
    /// Selection flags are snapshotted from each view model's IsSelected, while selectionOrder is
    /// left as it was.
    /// </summary>
    public void SetElementDictionary(ProjectRootViewModel projectRoot)
    {
      Dictionary<Guid, ElementDataViewModel> temp = projectRoot.ElementDictionary ?? new Dictionary<Guid, ElementDataViewModel>(0);
      allElements = temp.ToDictionary(x => x.Key, x => x.Value.IsSelected);
      allElementsData = temp;
      allStoreysData = projectRoot.Project.Storeys ?? new Dictionary<Guid, StoreyData>(0);
      allGridLinesData = projectRoot.Project.GridLines ?? new Dictionary<Guid, GridLineData>(0);
    }

    public List<Guid> GetAllChildren(BaseDataViewModel node)
    {
      List<Guid> children = new List<Guid>();
      AddChildrenToList(node, children);

      return children;
    }

    /// <summary>
    /// Removes ids from the flag map only, so ChangeSelection then ignores them; selectionOrder and
    /// allElementsData still hold them.
    /// </summary>
    public void ClearIds(List<Guid> elementIds)
    {
      foreach (Guid id in elementIds)
        allElements.Remove(id);
    }

    public void AddToSelection(IEnumerable<Guid> idList)
    {
      ChangeSelection(idList, null);
    }

    public void AddToSelection(Guid id)
    {
      ChangeSelection(new[] { id }, null);
    }

    public void RemoveFromSelection(IEnumerable<Guid> idList)
    {
      ChangeSelection(null, idList);
    }

    public void RemoveFromSelection(Guid id)
    {
      ChangeSelection(null, new[] { id });
    }

    /// <summary>
    /// Runs at the start of every ChangeSelection, even one that returns early: each floor block is
    /// deselected and its alpha set to 20 with RGB kept.
    /// </summary>
    public void ClearStoreySelection()
    {
      foreach (BlockReference floor in ViewportViewModel.PrefabViewport.FloorEntities)
      {
        floor.Selected = false;
        floor.Color = Color.FromArgb(20, floor.Color.R, floor.Color.G, floor.Color.B);
      }
    }

    public void ChangeSelection(IEnumerable<Guid> added, IEnumerable<Guid> removed)
    {
      List<Guid> addedList = added == null ? new List<Guid>(0) : added.Distinct().ToList();
      List<Guid> removedList = removed == null ? new List<Guid>(0) : removed.Distinct().ToList();

      ClearStoreySelection();

      // These calls move storey and grid line ids out of addedList into name lists, so only
      // element ids remain for the loops below.
      GetStoreys(addedList, out List<string> addedStoreyList);
      GetGridLines(addedList, out List<string> addedGridLinesList);

      // With nothing to add, remove or report, there is no arrow redraw and no event.
      if (addedList.Count == 0 && removedList.Count == 0 && addedStoreyList.Count == 0 && addedGridLinesList.Count == 0)
        return;

      foreach (Guid guid in removedList.ToList())
      {
        // Ids that are not elements, such as storey or grid line ids, are skipped here.
        if (!allElements.ContainsKey(guid)) continue;
        // An id in both lists is never removed here. The add loop then drops it if it is already
        // selected or selects it otherwise, so adding wins, and Select relies on this.
        if (addedList.Contains(guid))
        {
          removedList.Remove(guid);
          continue;
        }

        // Already unselected ids are dropped, so the event reports only real changes.
        if (!allElements[guid])
        {
          removedList.Remove(guid);
          if (selectionOrder.Contains(guid))
            selectionOrder.Remove(guid);
          continue;
        }

        selectionOrder.Remove(guid);
        allElements[guid] = false;
      }

      // Ids unknown to allElements stay in addedList, as they do in removedList above, so they
      // reach the event unchanged.
      foreach (Guid guid in addedList.ToList())
      {
        if (!allElements.ContainsKey(guid)) continue;
        if (allElements[guid])
          addedList.Remove(guid);
        else
        {
          allElements[guid] = true;
          selectionOrder.Add(guid);
        }
      }

      CreateCoverLocalCoordinates();

      OnElementSelectionChanged(addedList, removedList, addedStoreyList, addedGridLinesList);
    }

    public void SelectAll()
    {
      // Clearing first makes the new order follow the key order of allElements, selected ids first.
      selectionOrder.Clear();
      selectionOrder.AddRange(allElements.Where(x => x.Value).Select(x => x.Key));
      // Ids that are already selected are dropped from addedList, so the event lists only newly
      // selected elements.
      ChangeSelection(allElements.Keys, null);
    }

    public void DeselectAll()
    {
      // Clearing first leaves the removal loop nothing to take out of selectionOrder, but each
      // previously selected id is still reported as removed.
      selectionOrder.Clear();
      ChangeSelection(null, allElements.Keys);
    }

    public void Select(Guid id)
    {
      // Passing all keys as removed replaces the selection: with A selected, Select(B) reports B
      // added and A removed.
      ChangeSelection(new List<Guid> { id }, allElements.Keys);
    }

    public void Select(IEnumerable<Guid> guidList)
    {
      ChangeSelection(guidList ?? new List<Guid>(), allElements.Keys);
    }

    public List<Guid> GetSelection()
    {
      return selectionOrder.ToList();
    }

    public List<ElementDataViewModel> GetSelectionData()
    {
      // Throws KeyNotFoundException if a selected id is missing from allElementsData.
      return GetSelection().Select(elementGUid => allElementsData[elementGUid]).ToList();
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Depth-first walk: element nodes are collected and not descended into, and any other node is
    /// recursed through.
    /// </summary>
    private static void AddChildrenToList(BaseDataViewModel node, List<Guid> children)
    {
      foreach (BaseDataViewModel child in node.Children)
        switch (child)
        {
          case ElementDataViewModel element:
            children.Add(element.ElementGuid);
            break;
          default:
            AddChildrenToList(child, children);
            break;
        }
    }

    private void OnElementSelectionChanged(IList<Guid> added, IList<Guid> removed, IList<string> addedStoreys, IList<string> addedGridLines)
    {
      if (added == null || removed == null) return;
      ElementSelectionChangedEvent?.Invoke(null, new ElementSelectionChangedEventArgs(added, removed, addedStoreys, addedGridLines));
    }

    private void CreateCoverLocalCoordinates()
    {
      // Removes the previous cover arrows by their tag; i is stepped back after RemoveAt so the
      // entity shifted into slot i is still checked.
      for (int i = 0; i < ViewportViewModel.PrefabViewport.Entities.Count; i++)
      {
        if (ViewportViewModel.PrefabViewport.Entities[i].EntityData is not "CoverAxis") continue;
        ViewportViewModel.PrefabViewport.Entities.RemoveAt(i);
        i--;
      }

      List<Mesh> items = new List<Mesh>();
      foreach (Guid guid in selectionOrder)
      {
        ElementDataViewModel elementData = allElementsData[guid];
        if (elementData.ElementType != ElementType.Cover) continue;

        IElement element = ViewportViewModel.ModelBuilderLoadModel.UnitOfWork.ElementRepository.Get(elementData.ElementGuid);
        // Centre of gravity of the cover geometry, moved from local to global coordinates by the
        // element's rotation and placement, then scaled by 1000 like other positions.
        Point3D cog = ViewportViewModel.ModelBuilderLoadModel.UnitOfWork.CoverRepository.Get(element.MarkGuid).Geometry.CenterOfGravity().TransformLocalToGlobal(element.Quaternion, element.Placement).Scale(1000);
        Point3D leftVector = element.Quaternion.GetLeftVector();
        Point3D upVector = element.Quaternion.GetUpVector();
        Point3D forwardVector = element.Quaternion.GetForwardVector();

        // Green, red and blue arrows mark the left, up and forward axes.
        items.Add(CreateArrow(cog, leftVector, Color.Green));
        items.Add(CreateArrow(cog, upVector, Color.Red));
        items.Add(CreateArrow(cog, forwardVector, Color.Blue));
      }

      ViewportViewModel.PrefabViewport.Entities.AddRange(items);
    }

    /// <summary>
    /// Moves storey ids out of addedList into storey names. The list is distinct, so Remove takes
    /// out index i, and i-- re-checks the item shifted into that slot. For example, [S, E] with S a
    /// storey gives S's storey name and leaves addedList as [E].
    /// </summary>
    private void GetStoreys(IList<Guid> addedList, out List<string> addedStoreys)
    {
      addedStoreys = new List<string>();
      for (int i = 0; i < addedList.Count; i++)
      {
        Guid guid = addedList[i];
        if (!allStoreysData.TryGetValue(guid, out StoreyData storey)) continue;

        addedStoreys.Add(storey.Storey);
        addedList.Remove(guid);
        i--;
      }
    }
    /// <summary>
    /// Same scan as GetStoreys, applied to grid line ids on the already reduced list.
    /// </summary>
    private void GetGridLines(IList<Guid> addedList, out List<string> addedGridLines)
    {
      addedGridLines = new List<string>();
      for (int i = 0; i < addedList.Count; i++)
      {
        Guid guid = addedList[i];
        if (!allGridLinesData.TryGetValue(guid, out GridLineData gridLine)) continue;

        addedGridLines.Add(gridLine.GridLine);
        addedList.Remove(guid);
        i--;
      }
    }

    private static Mesh CreateArrow(Point3D centerOfGravity, Point3D xVector, Color color)
    {
      Mesh arrow = Mesh.CreateArrow(new devDept.Geometry.Point3D(centerOfGravity.X, centerOfGravity.Y, centerOfGravity.Z), new devDept.Geometry.Vector3D(xVector.X, xVector.Y, xVector.Z), 5, 500, 25, 100, 10, Mesh.natureType.Smooth, Mesh.edgeStyleType.Sharp);
      arrow.Color = color;
      arrow.ColorMethod = colorMethodType.byEntity;
      // The tag lets CreateCoverLocalCoordinates find and remove these arrows; they are not
      // selectable, so viewport picks ignore them.
      arrow.EntityData = "CoverAxis";
      arrow.Selectable = false;

      return arrow;
    }
    
    #endregion
  }
}
