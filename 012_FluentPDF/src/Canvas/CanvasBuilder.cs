/*
 * Collects drawable canvas objects, measures them, and renders them either onto the current PDF
 * page or into a form XObject wrapped as an image. Factory methods such as AddShape or AddTable go
 * through Create, which gives each new object a fresh CanvasObject context and appends it to
 * CanvasObjects shifted by the pending translation. Coordinates are stored multiplied by
 * Conversion.PointToMillimeter and divided back whenever a position is returned to callers. Build
 * and BuildDoNotRelease first fix the canvas location and scaling. AddContentToCanvas then
 * resolves groups, no-overlap placement and z-order, draws every valid object, and attaches
 * actions last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Canvas.Shape;
using FluentPDF.Canvas.Shape.Structure;
using FluentPDF.ColorScheme;
using FluentPDF.ColorScheme.ColorSchemeBuilder;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Images;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout.Element;

namespace FluentPDF.Canvas
{
  /// <summary>
  /// Each object made through Create or GetCanvasObject receives a CanvasObject built around this
  /// instance, which is how a group builder reads Offset when it creates its action.
  /// </summary>
  internal sealed class CanvasBuilder : ICanvasBuilder, ICanvasBuilderFacade
  {
    private readonly IPdfBuilder pdfBuilder;
    /// <summary>
    /// Insertion order matters: drawing sorts by z-index with LINQ's stable OrderBy, so ties draw
    /// in the order added, and objects appended while others are being created are found by index.
    /// </summary>
    internal readonly List<ICanvasObject> CanvasObjects = new List<ICanvasObject>();
    internal readonly Dictionary<string, FluentPDF.ColorScheme.CanvasColorScheme> ColorSchemes = new Dictionary<string, CanvasColorScheme>();
    internal readonly StructureBuilderFacade Structure;
    private readonly ColorSchemeBuilderFacade colorSchemesBuilder;
    /// <summary>
    /// PdfCanvas stays null until Build or BuildDoNotRelease takes the canvas from ToolTips, or
    /// CreateImage replaces it with a canvas over a form XObject.
    /// </summary>
    internal PdfPage Page;
    internal PdfCanvas PdfCanvas;
    internal LayerService LayerService;
    internal readonly NoOverLapGroups NoOverLapGroups;

    internal Dictionary<string, ICanvasObject> LocationObjects { get; } = new Dictionary<string, ICanvasObject>();
    internal readonly RelativeToCanvasPoints RelativeToCanvasPoints;
    /// <summary>
    /// Anchor of the content bounding box minus the canvas's page location, in scaled units; it is
    /// computed only when null, and Clear sets it back to null.
    /// </summary>
    public PdfPoint Offset { get; private set; }
    public int RecalculatePoints = 1;
    private readonly ScaleCanvasBuilder scaleCanvasBuilder;
    /// <summary>
    /// Raised only inside Build, so page-location lookups made while objects draw reuse Offset
    /// without re-measuring.
    /// </summary>
    private bool isBuilding;
    internal readonly CanvasLocation CanvasLocation;

    internal CanvasBuilder(IPdfBuilder pdfBuilder)
    {
      this.pdfBuilder = pdfBuilder;
      this.NoOverLapGroups = new NoOverLapGroups(this);
      this.LayerService = new LayerService();
      this.Structure = new StructureBuilderFacade(this);
      this.colorSchemesBuilder = new ColorSchemeBuilderFacade(this);
      this.scaleCanvasBuilder = new ScaleCanvasBuilder(pdfBuilder, this);
      this.RelativeToCanvasPoints = new RelativeToCanvasPoints(this);
      this.CanvasLocation = new CanvasLocation(pdfBuilder, this);
    }

    /// <summary>
    /// Same wiring as the first constructor but takes an existing LayerService instead of creating
    /// one, so layer state is shared with whoever passed it.
    /// </summary>
    internal CanvasBuilder(IPdfBuilder pdfBuilder, LayerService layerService)
    {
      this.pdfBuilder = pdfBuilder;
      this.NoOverLapGroups = new NoOverLapGroups(this);
      this.LayerService = layerService;
      this.Structure = new StructureBuilderFacade(this);
      this.colorSchemesBuilder = new ColorSchemeBuilderFacade(this);
      this.scaleCanvasBuilder = new ScaleCanvasBuilder(pdfBuilder, this);
      this.RelativeToCanvasPoints = new RelativeToCanvasPoints(this);
      this.CanvasLocation = new CanvasLocation(pdfBuilder, this);
    }


    public ILayerTypeBuilder Layer => new LayerBuilder(this, LayerService);
    public IStructureBuilderFacade AddStructure => Structure;

    /// <summary>
    /// Resets the builder for reuse: drops all objects and no-overlap groups, forgets Offset so the
    /// next draw recomputes it, and zeroes the pending translation; ColorSchemes is not cleared.
    /// </summary>
    public void Clear()
    {
      CanvasLocation.HereAt(0);
      CanvasObjects.Clear();
      NoOverLapGroups.Clear();
      Offset = null;
      isBuilding = false;
      offsetFromOriginalOrigo = new PdfPoint(0, 0);
    }

    public ICanvasBuilderFacade TranslateNewObjectsBy(double x, double y)
    {
      return TranslateNewObjectsBy(new PdfPoint(x, y));
    }

    /// <summary>
    /// Replaces rather than adds to the translation for objects created afterwards; objects already
    /// in CanvasObjects keep their position. Example: calling with (10, 5) and then (2, 0) leaves
    /// the shift at (2, 0) times PointToMillimeter.
    /// </summary>
    public ICanvasBuilderFacade TranslateNewObjectsBy(PdfPoint point)
    {
      offsetFromOriginalOrigo = point.Scale(Conversion.PointToMillimeter);
      return this;
    }

    public FluentPDF.Canvas.Shape.Path.IPathBuilder AddShape() => Create<Shape.Path.PathBuilder>();

    public IInsertionPointBuilder<Content.IContentToolTipBuilder<ICanvasBuilderFacade>> AddContent() =>
      Create<Content.CanvasBlockBuilder>();

    public IInsertionPointBuilder<IAppendText<Content.ICanvasTextBuilder>> AddText() => Create<Content.CanvasTextBuilder>();

    public ISectionTypeBuilder<IInsertionPointBuilder<IAppendText<Content.Section.ISectionBuilderCanvas>>> AddSection() =>
      Create<Content.Section.SectionBuilderCanvas>();

    public Content.MultiLeader.IArrowHeadLocation AddMultiLeader() => Create<Content.MultiLeader.MultiLeaderBuilder>();

    public IInsertionPointBuilder<Content.InCircle.ICanvasCircleContentBuilder> AddContentInCircle() =>
      Create<Content.InCircle.CanvasCircleContentBuilder>();

    public IColorSchemeBuilderFacade AddColorScheme() => colorSchemesBuilder;

    public IInsertionPointBuilder<FluentPDF.Table.Layer.IColumnAddLayerBuilder> AddTable() => Create<Table.Canvas.CanvasTable>();

    public IInsertionPointBuilder<Content.ComboBox.IComboBoxDirectionBuilder> AddComboBox() =>
      Create<Content.ComboBox.CanvasComboBoxBuilder>();

    public IInsertionPointBuilder<Content.ButtonToggle.IButtonBuilder> AddHideLayerButton() =>
      Create<Content.ButtonToggle.ButtonToggleLayerBuilder>();

    public IInsertionPointBuilder<IWidthBuilder<IHeightBuilder<Chart.IUserChartBuilder>>> AddChart() =>
      Create<Chart.Canvas.CanvasChart>();

    public ICanvasBuilderFacade Translate(double x, double y) => CanvasLocation.Translate(x, y);

    /// <summary>
    /// The translation is applied through the object's own TranslateNewObjectsBy, and whatever that
    /// returns is what gets stored.
    /// </summary>
    internal void AddCanvasObject(ICanvasObject canvasObject)
    {
      CanvasObjects.Add(canvasObject.TranslateNewObjectsBy(offsetFromOriginalOrigo));
    }


    /// <summary>
    /// Pending translation in scaled units; AddContentToCanvas and Clear set it back to zero, so it
    /// affects only objects added before the next draw.
    /// </summary>
    private PdfPoint offsetFromOriginalOrigo = new PdfPoint(0, 0);

    /// <summary>
    /// Refreshes relative-to-canvas placement and absolute force values before measuring, so each
    /// call reflects current positions. The result is the componentwise minimum of object corners
    /// in scaled units, which may combine x and y from different objects. With no qualifying
    /// objects it stays at (1e6, 1e6). Passing false skips objects whose canvas type is a structure
    /// type.
    /// </summary>
    public PdfPoint LeftLowerCorner(bool includeStructureObjects = true)
    {
      RelativeToCanvasPoints.SetObjectsRelativeToCanvas();
      Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
      var pdfPoint = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
      foreach (var co in CanvasObjects)
      {
        if (includeStructureObjects || !co.GetCanvasType().IsStructure())
          pdfPoint.MinimumSize(co.LeftLowerCorner());
      }

      return pdfPoint;
    }

    /// <summary>
    /// Mirror of LeftLowerCorner using componentwise maxima; with nothing to measure it returns
    /// (-1e6, -1e6).
    /// </summary>
    public PdfPoint RightTopCorner(bool includeStructureObjects = true)
    {
      RelativeToCanvasPoints.SetObjectsRelativeToCanvas();
      Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
      var pdfPoint = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));
      foreach (var co in CanvasObjects)
      {
        if (includeStructureObjects || !co.GetCanvasType().IsStructure())
          pdfPoint.MaximumSize(co.RightTopCorner());
      }

      return pdfPoint;
    }

    /// <summary>
    /// Measures in the same way as LeftLowerCorner but divides the result by PointToMillimeter, so
    /// it comes back in caller units.
    /// </summary>
    public PdfPoint LeftLowerCornerNoButtons(bool includeStructureObjects = true)
    {
      RelativeToCanvasPoints.SetObjectsRelativeToCanvas();
      Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
      var pdfPoint = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
      foreach (var co in CanvasObjects)
      {
        pdfPoint.MinimumSize(co.LeftLowerCorner());
      }

      return pdfPoint.Scale(1/(Conversion.PointToMillimeter));
    }

    /// <summary>
    /// Counterpart of LeftLowerCornerNoButtons using maxima, also divided back into caller units.
    /// </summary>
    public PdfPoint RightTopCornerNoButtons(bool includeStructureObjects = true)
    {
      RelativeToCanvasPoints.SetObjectsRelativeToCanvas();
      Structure.ForceBuilderFacade.ForceCollectors.CalculateAbsoluteForceValues();
      var pdfPoint = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));
      foreach (var co in CanvasObjects)
      {
        pdfPoint.MaximumSize(co.RightTopCorner());
      }

      return pdfPoint.Scale(1 / (Conversion.PointToMillimeter));
    }

    /// <summary>
    /// Canvas scaling is applied only for the measurement and reverted with ScaleInverse
    /// afterwards, so the size reflects the scaled layout while the objects return to their
    /// unscaled state.
    /// </summary>
    public PdfPoint GetCurrentCanvasSize(bool includeStructureObjects = true)
    {
      scaleCanvasBuilder.Scale();
      var currentCanvasSize = RightTopCorner(includeStructureObjects)
        .Translate(LeftLowerCorner(includeStructureObjects), false);
      scaleCanvasBuilder.ScaleInverse();
      return currentCanvasSize;
    }

    /// <summary>
    /// Maps a canvas point to its page location by scaling the point, subtracting Offset and
    /// scaling back. The first call computes Offset. Later calls made outside a build still call
    /// GetOffset for its side effect of refreshing relative positions and force values, but they
    /// keep the stored Offset.
    /// </summary>
    public PdfPoint GetCurrentPageLocationOfPointOnCanvas(double x, double y)
    {
      if (Offset == null)
      {
        Offset = GetOffset().Subtract(CanvasLocation.GetRelativePointToPageInPoints());
      }
      else if (!isBuilding)
      {
        GetOffset();
      }

      var point = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter);
      return point.Subtract(Offset.DeepCopy()).Scale(1 / Conversion.PointToMillimeter);
    }


    /// <summary>
    /// Does no refreshing and uses Offset as it stands, so it must be called only once Offset is
    /// set, as it is inside AddContentToCanvas; with Offset null the DeepCopy call throws a
    /// NullReferenceException.
    /// </summary>
    public PdfPoint GetCurrentPageLocationOfPointOnCanvasDuringBuild(double x, double y)
    {
      var point = new PdfPoint(x, y).Scale(Conversion.PointToMillimeter);
      return point.Subtract(Offset.DeepCopy()).Scale(1 / Conversion.PointToMillimeter);
    }

    public PdfPoint GetCurrentCanvasSizeNoButtons(bool includeStructureObjects = true)
    {
      return RightTopCornerNoButtons(includeStructureObjects)
        .Translate(LeftLowerCornerNoButtons(includeStructureObjects), false);
    }


    /// <summary>
    /// The page's y cursor is read before drawing and restored after, so placing the canvas does
    /// not move the page's text flow.
    /// </summary>
    public IPdfBuilder Build()
    {
      if (PdfCanvas == null)
      {
        PdfCanvas = ToolTips.GetPdfCanvas();
        Page = ToolTips.Page;
        LayerService.SetCanvas(PdfCanvas);
      }


      var yCursorPage = pdfBuilder.Get.YCursorPositionPage();

      CanvasLocation.Set();
      scaleCanvasBuilder.Scale();
      // Raised around the draw so objects asking for page locations during creation get the stored
      // Offset.
      isBuilding = true;

      AddContentToCanvas(PdfCanvas, true);

      pdfBuilder.Set.CursorPositionPage(x: 0, y: yCursorPage);
      isBuilding = false;

      pdfBuilder.Get.YCursorPositionPage();
      return pdfBuilder;
    }

    /// <summary>
    /// Same drawing path as Build, but Page is not taken and isBuilding is not raised. Clear runs
    /// afterwards so the builder starts empty, and CanvasLocation is returned for positioning the
    /// next canvas.
    /// </summary>
    public IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> BuildDoNotRelease()
    {
      if (PdfCanvas == null)
      {
        PdfCanvas = ToolTips.GetPdfCanvas();
        LayerService.SetCanvas(PdfCanvas);
      }

      var yCursorPage = pdfBuilder.Get.YCursorPositionPage();
      CanvasLocation.Set();
      scaleCanvasBuilder.Scale();

      AddContentToCanvas(PdfCanvas, true);
      pdfBuilder.Set.CursorPositionPage(x: 0, y: yCursorPage);
      Clear();
      return CanvasLocation;
    }


    public IScaleCanvasBuilder Scaling() => scaleCanvasBuilder;

    public IBlockElement ToBlockElement()
    {
      return new Cell().SetBorder(iText.Layout.Borders.Border.NO_BORDER)
        .Add(CreateImage()).SetMargin(0).SetPadding(0);
    }

    /// <summary>
    /// Renders the content into a form XObject image and registers it in Images under
    /// referenceName.
    /// </summary>
    public IPdfBuilder StoreAsImage(string referenceName)
    {
      Images.Images.SetImageToReference(referenceName, CreateImage());
      return pdfBuilder;
    }


    /// <summary>
    /// Returns the last added object's box in caller units with the pending translation taken off
    /// again; an empty canvas gives a zero box.
    /// </summary>
    public IBoundingBox GetLastAddedObjectPosition()
    {
      var lastItem = CanvasObjects.LastOrDefault();
      if (lastItem != null)
      {
        return new BoundingBox2D(
          lastItem.LeftLowerCorner().DeepCopy().Subtract(offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter),
          lastItem.RightTopCorner().DeepCopy().Subtract(offsetFromOriginalOrigo).Scale(1 / Conversion.PointToMillimeter));
      }

      return new BoundingBox2D(new PdfPoint(0, 0), new PdfPoint(0, 0));
    }

    /// <summary>
    /// Searches from the end, so when several objects share a build reference the most recently
    /// added one wins; a null or unknown name gives a zero box.
    /// </summary>
    public IBoundingBox GetObjectPosition(string referenceName)
    {
      var result = new BoundingBox2D(new PdfPoint(0, 0), new PdfPoint(0, 0));
      if (referenceName == null) return result;

      for (var i = CanvasObjects.Count - 1; i >= 0; i--)
      {
        if (referenceName.Equals(CanvasObjects[i].GetBuildReference()))
        {
          return new BoundingBox2D(CanvasObjects[i].LeftLowerCorner().DeepCopy().Subtract(offsetFromOriginalOrigo)
              .Scale(1 / Conversion.PointToMillimeter),
            CanvasObjects[i].RightTopCorner().DeepCopy().Subtract(offsetFromOriginalOrigo)
              .Scale(1 / Conversion.PointToMillimeter));
        }
      }

      return result;
    }

    /// <summary>
    /// The group builder is added straight to CanvasObjects like any object; it draws nothing
    /// itself, and the returned builder configures the action placed over the area of the objects
    /// tagged with groupName.
    /// </summary>
    public IActionBuilder<ICanvasBuilder> GetGroup(string groupName)
    {
      var canvasGroupBuilder = new CanvasGroupBuilder(pdfBuilder, this, groupName);
      canvasGroupBuilder.Construct(GetCanvasObject());
      CanvasObjects.Add(canvasGroupBuilder.TranslateNewObjectsBy(offsetFromOriginalOrigo));

      return canvasGroupBuilder;
    }

    public INoOverLapGroup GetNoOverlapGroup(string groupName) => NoOverLapGroups.GetGroup(groupName);

    /// <summary>
    /// Sizes the form to the content's extent, then pins the location to index 0 and the
    /// left-bottom anchor so the content's left lower corner maps to the form's origin.
    /// </summary>
    private Image CreateImage()
    {
      scaleCanvasBuilder.Scale();

      // Store the original Canvas size
      // We only want to store the part of the canvas that contains stuff
      // We get the size at this point as we need to have the scaled size ready.

      // We need to move the canvas so its left lower corner is Origo.


      var originalCanvasSize = RightTopCorner(includeStructureObjects: true).DeepCopy()
        .Translate(LeftLowerCorner(includeStructureObjects: true), false).Scale(Conversion.PointToMillimeter);
      CanvasLocation.HereAt(0);
      CanvasLocation.RectanglePosition(LocationRectangle.LeftBottom);
      
      var newCanvasSize =
        new Rectangle(0, 0, (float) originalCanvasSize.GetX(),
          (float) originalCanvasSize.GetY());
      var formXObject = new PdfFormXObject(newCanvasSize);
      var pdfDocument = pdfBuilder.Document.GetPdfDocument();
      // The form is made indirect in the document before a canvas is opened on it; its bounding
      // box is written only after drawing.
      formXObject.MakeIndirect(pdfDocument);
      PdfCanvas = new PdfCanvas(formXObject, pdfDocument);
      // Passing false means no actions are created and the page-change early exit is never taken.
      AddContentToCanvas(PdfCanvas, false);

      formXObject.SetBBox(new PdfArray(newCanvasSize));
      return new Image(formXObject).SetMargins(0, 0, 0, 0).SetPaddings(0, 0, 0, 0);
    }

    private void AddContentToCanvas(PdfCanvas canvas, bool addActions)
    {
      // Zeroing the pending translation keeps objects that other objects append during the draw
      // from being shifted.
      offsetFromOriginalOrigo = new PdfPoint(0, 0);
      LayerService.CreatePdfLayerMemberships();
      LayerService.SetCanvas(canvas);

      canvas.SaveState();
      if (Offset == null)
      {
        Offset = GetOffset().Subtract(CanvasLocation.GetRelativePointToPageInPoints());
      }
      else
      {
        GetOffset();
      }

      // A force's SetGroup adds its value label to CanvasObjects, so the list is walked by index
      // and the labels added on the way get their SetGroup too.
      for (var i = 0; i < CanvasObjects.Count; i++)
      {
        CanvasObjects[i].SetGroup();
      }

      // Measured without structure objects; this is the area the no-overlap groups are arranged
      // within.
      var canvasSize = new BoundingBox2D(RightTopCorner(false), LeftLowerCorner(false));

      NoOverLapGroups.OptimizeLocation(canvasSize);

      // Invalid objects are skipped entirely; the rest draw in ascending z-index, ties in
      // insertion order.
      var canvasObjectsRelevant = CanvasObjects.Where(x => x.IsValid())
        .OrderBy(x => x.GetZIndex()).ToList();
      var actions = new List<ICanvasObject>();
      // The page number noted here lets PageChanged detect that drawing an object moved output to
      // a later page.
      currentPage = ToolTips.PageNumber;
      foreach (var co in canvasObjectsRelevant)
      {
        // The list length before creation marks where anything this object appends begins.
        var indexesBeforeAdd = CanvasObjects.Count;

        canvas.SaveState();
        co.Create();

        // When drawing onto the page and an object moved to a new page, the pass stops at once and
        // no actions are created.
        if (PageChanged() & addActions)
        {
          return;
        }
        canvas.RestoreState();

        actions.Add(co);

        // Is something added before the current content
        // if we later add an action the linking text would
        // not be drawn - so actions is place for all items that are added while the current item is added
        var actionsAdded = AddOrdered(canvas, indexesBeforeAdd);
        actions.AddRange(actionsAdded);
      }

      // Actions are created only after every object is drawn, in the order the objects were drawn.
      if (addActions)
      {
        AddActions(actions);
      }

      canvas.RestoreState();
    }

    private int currentPage;

    /// <summary>
    /// True once ToolTips reports a higher page number than the one noted when the pass started.
    /// </summary>
    private bool PageChanged()
    {
      if (currentPage < ToolTips.PageNumber)
      {
        return true;
      }

      return false;
    }


    private void AddActions(IEnumerable<ICanvasObject> actions)
    {
      foreach (var action in actions)
      {
        action.CreateAction();
      }
    }

    /// <summary>
    /// Draws the objects appended from newIndexes onward in z order, each in its own saved graphics
    /// state, and recurses for anything they append in turn. Every drawn object is returned so its
    /// action is created later. Example: if drawing A appends B with z 2 and C with z 1, C is drawn
    /// and then B; if B appends D, D is drawn right after B.
    /// </summary>
    private IEnumerable<ICanvasObject> AddOrdered(PdfCanvas canvas, int newIndexes)
    {
      var actions = new List<ICanvasObject>();
      var addedNewItems = GetAddedItemsOrdered(newIndexes);

      foreach (var co in addedNewItems)
      {
        var indexesBeforeAdd = CanvasObjects.Count;
        canvas.SaveState();
        co.Create();
        canvas.RestoreState();
        actions.Add(co);
        if (indexesBeforeAdd < CanvasObjects.Count)
        {
          actions.AddRange(AddOrdered(PdfCanvas, indexesBeforeAdd));
        }
      }

      return actions;
    }

    /// <summary>
    /// Copies the tail of CanvasObjects from newIndexes and sorts it by z-index; a start at or past
    /// Count gives an empty list.
    /// </summary>
    private List<ICanvasObject> GetAddedItemsOrdered(int newIndexes)
    {
      var addedNewItems = new List<ICanvasObject>();
      for (var i = newIndexes; i < CanvasObjects.Count; i++)
      {
        addedNewItems.Add(CanvasObjects[i]);
      }

      return addedNewItems.OrderBy(x => x.GetZIndex()).ToList();
    }

    /// <summary>
    /// Draws the most recent object at once and removes it so the next pass does not draw it again;
    /// an empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public void AddLastElementAndRemove()
    {
      var lastItemIndex = CanvasObjects.Count - 1;
      CanvasObjects[lastItemIndex].Create();
      CanvasObjects.RemoveAt(lastItemIndex);
    }

    /// <summary>
    /// Picks the point of the content bounding box selected by the current LocationRectangle and
    /// scales it by PointToMillimeter; measuring also refreshes relative positions and force
    /// values.
    /// </summary>
    private PdfPoint GetOffset()
    {
      return new BoundingBox2D(LeftLowerCorner(), RightTopCorner())
        .GetLocationAt(CanvasLocation.LocationRectangle).Scale(Conversion.PointToMillimeter);
    }
    

    public CanvasObject GetCanvasObject() => new CanvasObject(pdfBuilder, this, NoOverLapGroups);

    /// <summary>
    /// The object itself is returned as the next step of the fluent chain.
    /// </summary>
    public T Create<T>() where T : ICanvasObject, new()
    {
      var item = new T();
      item.Construct(new CanvasObject(pdfBuilder, this, NoOverLapGroups));
      AddCanvasObject(item);
      return item;
    }

    public ICanvasBuilderFacade RectanglePosition(LocationRectangle rectangle)
    {
      CanvasLocation.RectanglePosition(rectangle);
      return this;
    }

    Type IFluentInterface.GetType() => GetType();
  }
}
