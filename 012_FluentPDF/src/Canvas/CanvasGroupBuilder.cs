/*
 * Represents a named group of canvas objects as one object that draws nothing. It takes its
 * bounds, validity, z-index and layer from the other entries in CanvasObjects that carry the same
 * group name. Its only output is the action that CreateAction builds over the group's combined
 * area once all drawing is done. Construct must run before references or actions are read, because
 * canvasObject is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action;
using FluentPDF.Canvas.Scaling;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using IPoint = FluentPDF.Common.IPoint;

namespace FluentPDF.Canvas
{
  internal sealed class CanvasGroupBuilder : ICanvasObject, FluentPDF.Common.IActionBuilder<ICanvasBuilder>
  {
    private readonly CanvasBuilder canvasBuilder;
    private readonly FluentPDF.Action.Action<ICanvasBuilder> action;
    private int zIndex;
    private readonly string groupName;
    private CanvasObject canvasObject;

    public CanvasGroupBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder, string groupName)
    {
      this.canvasBuilder = canvasBuilder;
      this.groupName = groupName;
      this.action = new FluentPDF.Action.Action<ICanvasBuilder>(canvasBuilder, pdfBuilder);
    }

    public FluentPDF.Action.IAction<ICanvasBuilder> Action => action;

    /// <summary>
    /// Recomputed from the live list on every call; group builders are excluded so a group never
    /// contains itself. Names are compared with ==, so a null groupName matches objects whose group
    /// name is null.
    /// </summary>
    public IEnumerable<ICanvasObject> GetGroupObjects() =>
      canvasBuilder.CanvasObjects.Where(x => x.GetGroupName() == groupName && x.GetCanvasType() != CanvasType.CanvasGroupBuilder).ToList();


    /// <summary>
    /// Null for an empty group; otherwise the smallest x and smallest y over member corners, which
    /// may come from different members.
    /// </summary>
    public Common.PdfPoint LeftLowerCorner()
    {
      var groupObjects = GetGroupObjects().ToList();
      if (!groupObjects.Any())
        return null;

      var xCoordinates = groupObjects.Select(x => x.LeftLowerCorner().GetX());
      var yCoordinates = groupObjects.Select(x => x.LeftLowerCorner().GetY());

      return new Common.PdfPoint(xCoordinates.Min(), yCoordinates.Min());
    }

    public Common.PdfPoint RightTopCorner()
    {
      var groupObjects = GetGroupObjects().ToList();
      if (!groupObjects.Any())
        return null;

      var xCoordinates = groupObjects.Select(x => x.RightTopCorner().GetX());
      var yCoordinates = groupObjects.Select(x => x.RightTopCorner().GetY());

      return new Common.PdfPoint(xCoordinates.Max(), yCoordinates.Max());
    }

    /// <summary>
    /// Translation is ignored because the position always comes from the members.
    /// </summary>
    public ICanvasObject TranslateNewObjectsBy(double x, double y) => this;

    public ICanvasObject TranslateNewObjectsBy(Common.PdfPoint point) => this;

    /// <summary>
    /// If no member is valid, the drawing pass filters the group out, so it gets no action.
    /// </summary>
    public bool IsValid() => GetGroupObjects().Any(x => x.IsValid());

    public void SetGroup()
    {
    }

    public void Create()
    {
    }
    

    public void CreateAction()
    {
      var groupObjects = GetGroupObjects().ToList();
      if (!groupObjects.Any())
        return;

      var boundingBox = new Common.BoundingBox2D(groupObjects);

      boundingBox.Scale(Common.Conversion.PointToMillimeter);

      // Subtracting the canvas Offset turns the scaled box into page coordinates; Offset has been
      // set by the drawing pass by the time actions run.
      var sourceCoords = boundingBox.OffsetSubtract(canvasObject.CanvasBuilder.Offset);

      action.CreateAction(sourceCoords, canvasObject.GetLayerService(), GetLayerName(), 6);
    }

    public CanvasType GetCanvasType() => CanvasType.CanvasGroupBuilder;

    /// <summary>
    /// The highest member z-index sorts the group at or after its members; an empty group returns
    /// -1.
    /// </summary>
    public long GetZIndex()
    {
      var groupObjects = GetGroupObjects().ToList();

      if (!groupObjects.Any())
        return -1;

      zIndex = (int) groupObjects.Select(x => x.GetZIndex()).Max();
      return zIndex;
    }

    public string GetBuildReference() => canvasObject.BuildReference;

    public bool IsRelativeToCanvas() => canvasObject.RelativeToCanvas;

    public void ScaleEverything(double scalingFactor)
    {
    }

    public void ScaleEverythingExceptFontSize(double scalingFactor)
    {
    }

    public void ScaleCanvasObject()
    {
    }

    public string GetGroupName() => groupName;

    public bool IsExcludeFromGlobalScaling() => false;


    public ICanvasObject Construct(CanvasObject canvasObject)
    {
      this.canvasObject = canvasObject;
      return this;
    }

    /// <summary>
    /// A name is returned only when every member shares one non-empty layer name; mixed or missing
    /// names give null.
    /// </summary>
    public string GetLayerName()
    {
      var layerNames = GetGroupObjects().Select(x => x.GetLayerName()).Distinct().ToList();
      if (layerNames.Count == 1 && !string.IsNullOrEmpty(layerNames.First()))
        return layerNames.First();

      return null;
    }

    System.Type Common.IFluentInterface.GetType() => GetType();
  }
}
