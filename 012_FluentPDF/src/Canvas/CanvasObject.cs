/*
 * Defines the kinds of canvas object and turns each kind plus an optional set index into a
 * stacking order. It also holds the state shared by every builder instance of one drawn object,
 * and provides two abstract builder bases, one general and one for text, that wire up actions,
 * scaling and registration by reference. A builder is first bound with SetBuilder, which registers
 * it in the canvas builder's LocationObjects and creates its action and scaling helpers; Cast
 * later hands the same CanvasObject to a builder of another fluent type. Create and CreateAction
 * convert corner or insertion points with Conversion.PointToMillimeter and subtract the canvas
 * offset before drawing or attaching actions. Separately, CanvasToImageBuilder measures a set of
 * layout block elements, draws them into a form XObject of that size, and stores the result as an
 * image under a GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Renderer;
using FluentPDF.Action;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.Style;
using FluentPDF.Text.Unicode;

namespace FluentPDF.Canvas
{
  /// <summary>
  /// A closed set of instances, since the constructor is private; Value doubles as the default
  /// stacking order of each kind.
  /// </summary>
  public sealed class CanvasType
  {
    /// <summary>
    /// int.MinValue puts this kind below every other kind when no explicit set index is given.
    /// </summary>
    public static readonly CanvasType CircleContent = new CanvasType(int.MinValue);
    public static readonly CanvasType PathBuilder = new CanvasType(1);
    public static readonly CanvasType LineLoadBuilder = new CanvasType(2);
    public static readonly CanvasType ShearLineLoadBuilder = new CanvasType(3);
    public static readonly CanvasType MomentLineLineLoadBuilder = new CanvasType(4);
    public static readonly CanvasType PointMomentBuilder = new CanvasType(5);
    public static readonly CanvasType PointForceBuilder = new CanvasType(6);
    public static readonly CanvasType Dimension = new CanvasType(7);
    public static readonly CanvasType TextBuilder = new CanvasType(8);
    public static readonly CanvasType MultiLeaderBuilder = new CanvasType(9);
    public static readonly CanvasType ButtonToggleLayerBuilder = new CanvasType(10);
    public static readonly CanvasType CanvasBlockBuilder = new CanvasType(11);
    public static readonly CanvasType CanvasGroupBuilder = new CanvasType(12);
    public static readonly CanvasType ColorSchemeLegend = new CanvasType(13);
    public static readonly CanvasType ComboBox = new CanvasType(14);

    private CanvasType(int value) => Value = value;

    #region PublicProperties
    public int Value { get; }
    #endregion

    #region PublicMethods
    /// <summary>
    /// True only for values 6 through 11 inclusive, which are PointForceBuilder, Dimension,
    /// TextBuilder, MultiLeaderBuilder, ButtonToggleLayerBuilder and CanvasBlockBuilder.
    /// </summary>
    public bool IsStructure()
    {
      if (Value >= 6 && Value <= 11)
      {
        return true;
      }

      return false;
    }

    public bool IsText()
    {
      return Value == TextBuilder.Value;
    }

    /// <summary>
    /// An index below 1 (the default ZIndex of 0) keeps the kind's own value. Otherwise the result
    /// is 11 plus the index, e.g. setIndex 2 gives 13, which lies above all kinds up to
    /// CanvasBlockBuilder. Note that setIndex 1 gives 12, equal to CanvasGroupBuilder's default.
    /// </summary>
    public long GetZIndex(int setIndex)
    {
      if (setIndex < 1)
      {
        return Value;
      }

      return CanvasBlockBuilder.Value + setIndex;
    }
    #endregion
  }

  /// <summary>
  /// Per-object state held by reference, so every builder made from one object by Cast reads and
  /// writes the same layer, z-index, group and reference.
  /// </summary>
  internal sealed class CanvasObject
  {
    #region Constructors
    /// <summary>
    /// This constructor leaves PdfBuilder and NoOverLapGroups null.
    /// </summary>
    public CanvasObject(CanvasBuilder canvasBuilder)
    {
      CanvasBuilder = canvasBuilder;
    }

    public CanvasObject(IPdfBuilder pdfBuilder, CanvasBuilder canvasBuilder, NoOverLapGroups noOverLapGroups)
    {
      PdfBuilder = pdfBuilder;
      CanvasBuilder = canvasBuilder;
      NoOverLapGroups = noOverLapGroups;
    }
    #endregion

    #region PublicProperties
    public IPdfBuilder PdfBuilder { get; }
    public CanvasBuilder CanvasBuilder { get; }
    public NoOverLapGroups NoOverLapGroups { get; }

    /// <summary>
    /// Passed as the set index to CanvasType.GetZIndex; 0 means the kind's default order.
    /// </summary>
    public int ZIndex { get; set; }

    public bool RelativeToCanvas { get; set; }

    // ReSharper disable once MemberCanBePrivate.Global
    public string GroupName { get; set; }

    /// <summary>
    /// Replaced, not accumulated, by TranslateNewObjectsBy, and scaled in place by text scaling.
    /// </summary>
    public PdfPoint OffsetFromOriginalOrigo { get; set; } = new PdfPoint(0, 0);
    /// <summary>
    /// A fresh GUID per object, so the key used at registration is unique until SetBuildReference
    /// replaces it.
    /// </summary>
    public string BuildReference { get; set; } = Guid.NewGuid().ToString();

    public string LayerName { get; set; }

    #endregion

    #region PublicMethods
    /// <summary>
    /// The null-conditional returns null when no canvas builder was given.
    /// </summary>
    public LayerService GetLayerService()
    {
      return CanvasBuilder?.LayerService;
    }
    #endregion
  }

  /// <summary>
  /// Fluent setters return Builder so that calls chain on the concrete builder type.
  /// </summary>
  internal abstract class CanvasObjectBuilder<TBuilder> : ICanvasObjectBuilder<TBuilder>
  {
    #region ProtectedFields
    /// <summary>
    /// The concrete fluent object that setters return.
    /// </summary>
    protected TBuilder Builder;
    /// <summary>
    /// The same object viewed as ICanvasObject; its canvas type drives GetZIndex and it is handed
    /// to the scaling helper.
    /// </summary>
    protected ICanvasObject Box;
    public CanvasObject CanvasObject;
    public FluentPDF.Action.Action<TBuilder> ActionObject;
    public ScaleObjectBuilder<TBuilder> ScalingObject;
    #endregion

    #region IScalingFacade

    public IScaleObjectBuilder<TBuilder> Scaling => ScalingObject;

    #endregion

    #region ICanvasObject

    public abstract bool IsValid();

    #endregion

    #region IActionFacade

    public IAction<TBuilder> Action { get; protected set; }

    #endregion

    #region ReConstructionMethods

    /// <summary>
    ///   Used for reusing a builder
    ///   The given builder is initialize with as much as possible while keeping the functionality
    ///   Used for when one builder is not enough
    ///   For example Table, the TableBuilder is done after adding all the cells because of the
    ///   limitations of chaining of calls
    ///   So a new cell builder instance adds a new cell and then spawns off a new builder instance to allow for more cells or
    ///   table creation
    /// </summary>
    public void Cast<T>(CanvasObjectBuilder<T> other, TBuilder newBuilder)
    {
      // Box and CanvasObject are shared with the other builder rather than copied, so later
      // changes through either builder affect the same object.
      Builder = newBuilder;
      Box = other.Box;
      CanvasObject = other.CanvasObject;

      CanvasObject.LayerName = other.CanvasObject.LayerName;
      // The action helper is re-targeted so its fluent calls return the new builder type.
      ActionObject = other.ActionObject.Cast(newBuilder);
      // The scaling helper is rebuilt, because it is typed on the builder it returns.
      ScalingObject = new ScaleObjectBuilder<TBuilder>(newBuilder, Box);
      Action = ActionObject;
    }

    /// <summary>
    /// The constraint makes inputBuilder usable both as the fluent return type and as the
    /// ICanvasObject Box.
    /// </summary>
    public void SetBuilder<T>(T inputBuilder, CanvasObject canvasObject)
      where T : ICanvasObject, TBuilder
    {
      Builder = inputBuilder;
      Box = inputBuilder;
      CanvasObject = canvasObject;

      // Registers this builder under the current BuildReference, which is the fresh GUID unless it
      // was set earlier.
      canvasObject.CanvasBuilder.LocationObjects.Add(GetBuildReference(), this);
      ActionObject = new FluentPDF.Action.Action<TBuilder>(Builder, CanvasObject);
      ScalingObject = new ScaleObjectBuilder<TBuilder>(Builder, Box);
      Action = ActionObject;
    }
    #endregion

    #region ActionMethods
    /// <summary>
    /// Both corners are scaled by Conversion.PointToMillimeter and shifted by the canvas offset, so
    /// the action box lies in the same frame as the drawn content. The minimum size is passed on to
    /// the action helper.
    /// </summary>
    public void CreateAction(double minimumSize)
    {
      PdfPoint leftLowerCornerOffSet = LeftLowerCorner()
        .Scale(Conversion.PointToMillimeter)
        .Subtract(CanvasObject.CanvasBuilder.Offset);

      PdfPoint rightTopCornerOffSet = RightTopCorner()
        .Scale(Conversion.PointToMillimeter)
        .Subtract(CanvasObject.CanvasBuilder.Offset);

      BoundingBox2D actionBoundingBoxOffSet = new BoundingBox2D(leftLowerCornerOffSet, rightTopCornerOffSet);

      ActionObject.CreateAction(actionBoundingBoxOffSet, CanvasObject.GetLayerService(), CanvasObject.LayerName,
        minimumSize);
    }
    #endregion

    #region ILayerFacade
    public TBuilder AddToLayer(string layer)
    {
      CanvasObject.LayerName = layer;

      return Builder;
    }
    #endregion

    #region IZIndexFacade
    /// <summary>
    /// Stored as the set index; see CanvasType.GetZIndex for how values of 1 and above are mapped.
    /// </summary>
    public TBuilder SetZIndex(int zIndex)
    {
      CanvasObject.ZIndex = zIndex;

      return Builder;
    }
    #endregion

    #region ICanvasObjectFacade

    public string GetBuildReference()
    {
      return CanvasObject.BuildReference;
    }

    public bool IsRelativeToCanvas()
    {
      return CanvasObject.RelativeToCanvas;
    }

    public TBuilder SetGroupName(string groupName)
    {
      CanvasObject.GroupName = groupName;

      return Builder;
    }

    public virtual void SetGroup()
    {
    }

    public abstract void Create();

    /// <summary>
    /// The default minimum action size is 6.
    /// </summary>
    public virtual void CreateAction()
    {
      CreateAction(6);
    }

    public abstract CanvasType GetCanvasType();

    /// <summary>
    /// The kind comes from Box, and ZIndex selects between the kind's default order and 11 plus the
    /// index.
    /// </summary>
    public long GetZIndex()
    {
      return Box.GetCanvasType().GetZIndex(CanvasObject.ZIndex);
    }

    public string GetLayerName()
    {
      return CanvasObject.LayerName;
    }

    public string GetGroupName()
    {
      return CanvasObject.GroupName;
    }

    public bool IsExcludeFromGlobalScaling()
    {
      return Scaling.IsExcludedFromGlobalScaling();
    }

    public abstract ICanvasObject Construct(CanvasObject canvasObject);

    public virtual ICanvasBuilderFacade Build()
    {
      return CanvasObject.CanvasBuilder;
    }

    #endregion

    #region ICanvasObjectBuilder

    /// <summary>
    /// Any entry already under the new name is removed first, so reusing a name replaces the older
    /// object. The entry under the previous reference is not touched by this method.
    /// </summary>
    public virtual TBuilder SetBuildReference(string referenceName)
    {
      CanvasObject.BuildReference = referenceName;

      if (CanvasObject.CanvasBuilder.LocationObjects.ContainsKey(referenceName))
      {
        CanvasObject.CanvasBuilder.LocationObjects.Remove(referenceName);
      }

      CanvasObject.CanvasBuilder.LocationObjects.Add(referenceName, Box);

      return Builder;
    }

    /// <summary>
    /// Stored on the action helper only; it does not change BuildReference or the LocationObjects
    /// entry.
    /// </summary>
    public TBuilder ReferenceForThis(string referenceName)
    {
      ActionObject.ReferenceNameForThis = referenceName;

      return Builder;
    }

    public abstract PdfPoint LeftLowerCorner();

    public abstract PdfPoint RightTopCorner();

    /// <summary>
    /// Overwrites any earlier translation instead of adding to it.
    /// </summary>
    public ICanvasObject TranslateNewObjectsBy(double x, double y)
    {
      CanvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);

      return this;
    }

    public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
    {
      CanvasObject.OffsetFromOriginalOrigo = point;

      return this;
    }

    public abstract void ScaleEverything(double scalingFactor);

    public abstract void ScaleEverythingExceptFontSize(double scalingFactor);

    public void ScaleCanvasObject()
    {
      ScalingObject.ScaleObject();
    }

    #endregion

    #region FluentInterface

    //Declare Type specific to all
    Type IFluentInterface.GetType() => GetType();

    #endregion
  }

  /// <summary>
  /// Text variant of the builder base: it adds an insertion point, style, alignment, rotation and
  /// section settings. It draws the text plus optional underlines and derives its extent from those
  /// underlines.
  /// </summary>
  internal abstract class CanvasTextObjectBuilder<TBuilder> : UnicodeTextBuilder<TBuilder>,
    ICanvasObjectBuilder<TBuilder>,
    IInsertionPointBuilder<IAppendText<TBuilder>>,
    ITextAlignmentBuilder<TBuilder>,
    IVerticalAlignmentBuilder<TBuilder>,
    IRotationBuilder<TBuilder>,
    ISectionTypeBuilder<IInsertionPointBuilder<IAppendText<TBuilder>>>,
    ISectionBuilder<TBuilder>,
    ITextStyleBuilderFacade<TBuilder>,
    IAppendText<TBuilder>
  {
    #region ProtectedFields
    /// <summary>
    /// Within this class it is used only to measure line widths for underlines and bounds, not to
    /// render the text.
    /// </summary>
    protected readonly iText.Kernel.Font.PdfFont TextFont = Fonts.Regular;
    protected ICanvasObject Box;
    protected CanvasObject CanvasObject;
    public FluentPDF.Action.Action<TBuilder> ActionObject;
    public ScaleObjectBuilder<TBuilder> ScalingObject;

    /// <summary>
    /// Insertion point of the text, created in SetBuilder; its location is read with DeepCopy
    /// before scaling so the stored point is not changed.
    /// </summary>
    protected PointBuilder<IAppendText<TBuilder>> TextLocation;

    /// <summary>
    /// Replaced wholesale by SectionType, which also rebuilds TextStyleClassBuilder so style calls
    /// write into the new object.
    /// </summary>
    protected TextStyle TextStyleObject = new TextStyle();
    protected SectionType SetSectionType;
    protected HorizontalAlignment SetTextAlignment = HorizontalAlignment.Left;
    protected VerticalAlignment SetVerticalAlignment = FluentPDF.Enum.VerticalAlignment.Bottom;
    /// <summary>
    /// Unit direction of the baseline; (1, 0) is angle 0, and Rotate sets (cos, sin).
    /// </summary>
    protected PdfPoint TextDirection = new PdfPoint(1, 0);
    public TextStyleBuilder<TBuilder> TextStyleClassBuilder;
    protected bool IsSectionNumberAndBookmarkRemoved;
    protected bool IsSectionNumberRemoved;
    protected bool IsSectionTypeAdded;

    #endregion

    #region IScalingFacade
    public IAction<TBuilder> Action => ActionObject;
    public ITextStyleBuilder<TBuilder> TextStyle => TextStyleClassBuilder;
    public IScaleObjectBuilder<TBuilder> Scaling => ScalingObject;
    #endregion

    #region ICanvasObject
    public abstract bool IsValid();

    #endregion

    #region ReConstructionMethods

    /// <summary>
    ///   Used for reusing a builder
    ///   The given builder is initialize with as much as possible while keeping the functionality
    ///   Used for when one builder is not enough
    ///   For example Table, the TableBuilder is done after adding all the cells because of the
    ///   limitations of chaining of calls
    ///   So a new cell builder instance adds a new cell and then spawns off a new builder instance to allow for more cells or
    ///   table creation
    /// </summary>
    public void Cast<T>(CanvasTextObjectBuilder<T> other, TBuilder newBuilder)
    {
      // Box and CanvasObject are shared with the other builder, as in the general Cast.
      Builder = newBuilder;
      Box = other.Box;
      CanvasObject = other.CanvasObject;
      CanvasObject.LayerName = other.CanvasObject.LayerName;
      ActionObject = other.ActionObject.Cast(newBuilder);
      // Here the scaling helper is given this builder rather than Box.
      ScalingObject = new ScaleObjectBuilder<TBuilder>(newBuilder, this);

      // The other builder's text is appended so the text written so far carries over to the new
      // builder.
      if (!string.IsNullOrEmpty(other.GetText()))
      {
        Append(other.GetText());
      }

      PdfBuilder = CanvasObject.PdfBuilder;
      TextStyleClassBuilder = other.TextStyleClassBuilder.Cast(newBuilder);
    }

    /// <summary>
    /// Does the same binding as the general SetBuilder, then adds a style builder bound to
    /// TextStyleObject and an insertion-point builder that continues the chain with IAppendText.
    /// </summary>
    protected void SetBuilder<T>(T inputBuilder, CanvasObject canvasObject)
      where T : ICanvasObject, TBuilder
    {
      Builder = inputBuilder;
      Box = inputBuilder;
      CanvasObject = canvasObject;

      canvasObject.CanvasBuilder.LocationObjects.Add(GetBuildReference(), this);
      ActionObject = new FluentPDF.Action.Action<TBuilder>(Builder, CanvasObject);
      ScalingObject = new ScaleObjectBuilder<TBuilder>(Builder, this);

      PdfBuilder = CanvasObject.PdfBuilder;
      TextStyleClassBuilder = new TextStyleBuilder<TBuilder>(Builder, TextStyleObject);
      TextLocation = new PointBuilder<IAppendText<TBuilder>>(this, canvasObject);
    }

    #endregion

    #region ActionMethods
    public void CreateAction(double minimumSize)
    {
      PdfPoint textLocationBase = TextLocation.GetLocation()
        .DeepCopy()
        .Scale(Conversion.PointToMillimeter);

      // The action area comes from Box's bounds, scaled and then offset by the canvas offset,
      // mirroring how Create places the text.
      BoundingBox2D actionBoundingBox = new BoundingBox2D(Box);
      actionBoundingBox.Scale(Conversion.PointToMillimeter);

      BoundingBox2D actionBoundingBoxOffSet = actionBoundingBox.OffsetSubtract(CanvasObject.CanvasBuilder.Offset);

      ActionObject.CreateAction(actionBoundingBoxOffSet, CanvasObject.GetLayerService(), CanvasObject.LayerName,
        minimumSize);
    }
    #endregion

    #region ILayerFacade
    public TBuilder AddToLayer(string layer)
    {
      CanvasObject.LayerName = layer;

      return Builder;
    }
    #endregion

    #region IZIndexFacade
    public TBuilder SetZIndex(int zIndex)
    {
      CanvasObject.ZIndex = zIndex;

      return Builder;
    }
    #endregion

    #region ICanvasObjectFacade

    public string GetBuildReference()
    {
      return CanvasObject.BuildReference;
    }

    public bool IsRelativeToCanvas()
    {
      return CanvasObject.RelativeToCanvas;
    }

    public TBuilder SetGroupName(string groupName)
    {
      CanvasObject.GroupName = groupName;

      return Builder;
    }

    public virtual void SetGroup()
    {
    }

    /// <summary>
    /// Returns before opening a layer when the text is null or empty, so nothing is drawn.
    /// Otherwise the text and any underlines are drawn between BeginLayer and EndLayer, so both
    /// land in the same layer.
    /// </summary>
    public virtual void Create()
    {
      LayerService layerService = CanvasObject.GetLayerService();

      string text = GetText();

      if (string.IsNullOrEmpty(text))
      {
        return;
      }

      layerService.BeginLayer(GetLayerName());

      double textDirectionAngle = TextDirection.GetAngle();

      // The position is a copy of the insertion point, scaled and shifted by the canvas offset,
      // plus the perpendicular shift from GetTextPosition for separation and vertical alignment.
      Canvas.Content.Text.CanvasText textObject = new Canvas.Content.Text.CanvasText(TextStyleObject,
        CanvasObject,
        TextLocation.GetLocation()
          .DeepCopy()
          .Scale(Conversion.PointToMillimeter)
          .Subtract(CanvasObject.CanvasBuilder.Offset)
          .Add(GetTextPosition()), text, SetTextAlignment, textDirectionAngle);

      textObject.Create();
      // Underlines are added as separate stroked shapes through PdfBuilder after the text itself.
      if (TextStyleObject.IsUnderline)
      {
        CreateUnderLines();
      }

      layerService.EndLayer();
    }

    public virtual void CreateAction()
    {
      CreateAction(6);
    }

    public virtual CanvasType GetCanvasType()
    {
      return CanvasType.TextBuilder;
    }

    public long GetZIndex()
    {
      return Box.GetCanvasType().GetZIndex(CanvasObject.ZIndex);
    }

    public string GetLayerName()
    {
      return CanvasObject.LayerName;
    }

    public string GetGroupName()
    {
      return CanvasObject.GroupName;
    }

    public bool IsExcludeFromGlobalScaling()
    {
      return Scaling.IsExcludedFromGlobalScaling();
    }

    public abstract ICanvasObject Construct(CanvasObject canvasObject);

    /// <summary>
    /// Returns the canvas builder so the chain can continue with further canvas objects.
    /// </summary>
    public virtual ICanvasBuilderFacade Build()
    {
      return CanvasObject.CanvasBuilder;
    }

    #endregion

    #region ICanvasObjectBuilder

    public TBuilder SetBuildReference(string referenceName)
    {
      CanvasObject.BuildReference = referenceName;

      if (CanvasObject.CanvasBuilder.LocationObjects.ContainsKey(referenceName))
      {
        CanvasObject.CanvasBuilder.LocationObjects.Remove(referenceName);
      }

      CanvasObject.CanvasBuilder.LocationObjects.Add(referenceName, Box);

      return Builder;
    }

    public TBuilder ReferenceForThis(string referenceName)
    {
      ActionObject.ReferenceNameForThis = referenceName;

      return Builder;
    }

    /// <summary>
    /// Returns the append-text stage, so the chain continues by supplying text.
    /// </summary>
    public IAppendText<TBuilder> InsertionPoint(double x, double y)
    {
      return TextLocation.InsertionPoint(x, y);
    }

    public IRelativeToName<IAppendText<TBuilder>> InsertionPoint()
    {
      return TextLocation;
    }

    public TBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
    {
      SetTextAlignment = horizontalAlignment;

      return Builder;
    }

    public TBuilder VerticalAlignment(VerticalAlignment verticalAlignment)
    {
      SetVerticalAlignment = verticalAlignment;

      return Builder;
    }

    /// <summary>
    /// Rotation is in radians and absolute, not cumulative; Math.PI / 2 gives a direction of about
    /// (0, 1).
    /// </summary>
    public TBuilder Rotate(double rotation)
    {
      TextDirection = new PdfPoint(Math.Cos(rotation), Math.Sin(rotation));

      return Builder;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// The text extent is approximated from the underline segments plus copies of them offset by
    /// the font size divided by Conversion.PointToMillimeter. The box therefore spans from the
    /// baseline to about one font size away from it.
    /// </summary>
    protected BoundingBox2D GetTextBoundingBox()
    {
      List<IBoundingBox> boxes = new List<IBoundingBox>();
      //Underline considered
      List<PdfLineSegment> underLines = GetUnderLineSegments().ToList();
      boxes.AddRange(underLines);

      foreach (PdfLineSegment pdfLineSegment in underLines)
      {
        PdfLineSegment segment = pdfLineSegment.DeepCopy();
        segment.Offset(TextStyleObject.Size / Conversion.PointToMillimeter);
        boxes.Add(segment);
      }

      return new BoundingBox2D(boxes);
    }

    /// <summary>
    /// Both parts lie along the normal of the text direction (rotated by PI/2). For example, with
    /// direction (1, 0), Size 10 and one Top-aligned line, the normal is (0, 1), the separation is
    /// (0, 1.5) and the vertical offset is 10. The result is therefore (0, -8.5).
    /// </summary>
    private PdfPoint GetTextPosition()
    {
      PdfPoint textSeparationVector = TextDirection.DeepCopy().Rotate(Math.PI / 2)
        .ScaleToSize(0.15 * TextStyleObject.Size);
      PdfPoint lineVerticalOffset = TextDirection.DeepCopy().Rotate(Math.PI / 2);
      lineVerticalOffset.Scale(-GetVerticalOffset());

      return textSeparationVector.Add(lineVerticalOffset);
    }

    /// <summary>
    /// Lines are split on both Environment.NewLine and "\n", and the line pitch is 1.5 times the
    /// size. For two lines at Size 10 this gives 25 for Top, 12.5 for Middle and 0 for Bottom;
    /// empty text counts as one line.
    /// </summary>
    private double GetVerticalOffset()
    {
      string[] sep = { Environment.NewLine, "\n" };
      string[] text = GetText().Split(sep, StringSplitOptions.None);

      switch (SetVerticalAlignment)
      {
        case FluentPDF.Enum.VerticalAlignment.Top:
          {
            return ((text.Length * 1.5) - 0.5) * TextStyleObject.Size;
          }

        case FluentPDF.Enum.VerticalAlignment.Middle:
          {
            return ((text.Length * 1.5) - 0.5) / 2 * TextStyleObject.Size;
          }

        case FluentPDF.Enum.VerticalAlignment.Bottom:
          {
            return 0;
          }

        // Any alignment value other than Top, Middle or Bottom throws.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Each segment is shifted by 0.02 times the size and stroked with width 0.013 times the size,
    /// in the text colour and the text's layer.
    /// </summary>
    private void CreateUnderLines()
    {
      IEnumerable<PdfLineSegment> lineSegments = GetUnderLineSegments()
        .Select(x => x.Offset(0.02 * TextStyleObject.Size));

      foreach (PdfLineSegment lineSegment in lineSegments)
      {
        PdfBuilder.ContinueCanvas()
          .AddShape()
          .MoveTo(lineSegment.Point1.X, lineSegment.Point1.Y)
          .LineTo(lineSegment.Point2.X, lineSegment.Point2.Y)
          .Set()
          .LineWidthMillimeter(0.013 * TextStyleObject.Size)
          .Stroke(Conversion.RGBToHEX(TextStyleObject.Color))
          .AddToLayer(GetLayerName())
          .Build();
      }
    }

    /// <summary>
    /// Lines are walked in reverse, so the last line gets offset 0 and each earlier one gets 1.5
    /// times the size more. For two lines at Size 10, that is 0 and 15 before vertical alignment,
    /// both divided by Conversion.PointToMillimeter.
    /// </summary>
    private IEnumerable<PdfLineSegment> GetUnderLineSegments()
    {
      List<PdfLineSegment> lines = new List<PdfLineSegment>();
      string[] sep = { Environment.NewLine, "\n" };
      string[] words = GetText().Split(sep, StringSplitOptions.None);
      double lineSep = 0;

      foreach (string s in words.Reverse())
      {
        PdfLineSegment bottomTextLine = GetBottomTextLineSegment(s);
        bottomTextLine.Offset(((lineSep - GetVerticalOffset())) / Conversion.PointToMillimeter);
        lineSep += 1.5 * TextStyleObject.Size;

        // When no insertion point was set, the segments stay relative to the origin.
        if (TextLocation.IsSet)
        {
          bottomTextLine.Add(TextLocation.GetLocation());
        }

        lines.Add(bottomTextLine);
      }

      return lines;
    }
    #endregion

    #region ISectionBuilder

    /// <summary>
    /// Discards any style set earlier and applies the preset for the section type, then returns the
    /// insertion-point stage of the chain.
    /// </summary>
    public IInsertionPointBuilder<IAppendText<TBuilder>> SectionType(SectionType type)
    {
      SetSectionType = type;

      TextStyleObject = Conversion.SectionStyle(SetSectionType);
      TextStyleClassBuilder = new TextStyleBuilder<TBuilder>(Builder, TextStyleObject);

      return this;
    }

    /// <summary>
    /// Removing the bookmark also removes the number; passing false clears both flags.
    /// </summary>
    public TBuilder RemoveSectionNumberAndBookmark(bool hide = true)
    {
      IsSectionNumberAndBookmarkRemoved = hide;
      IsSectionNumberRemoved = hide;

      return Builder;
    }

    /// <summary>
    /// Affects only the number flag, leaving the bookmark flag as it was.
    /// </summary>
    public TBuilder RemoveSectionNumber(bool hide = true)
    {
      IsSectionNumberRemoved = hide;

      return Builder;
    }

    #endregion

    #region Dimensioning
    /// <summary>
    /// Both corners are copies, so callers cannot change the computed box.
    /// </summary>
    public virtual PdfPoint LeftLowerCorner()
    {
      return GetTextBoundingBox().MinimumPoint.DeepCopy();
    }

    public virtual PdfPoint RightTopCorner()
    {
      return GetTextBoundingBox().MaximumPoint.DeepCopy();
    }
    #endregion

    #region NewBuilderMethods

    public ICanvasObject TranslateNewObjectsBy(double x, double y)
    {
      CanvasObject.OffsetFromOriginalOrigo = new PdfPoint(x, y);

      return this;
    }

    public ICanvasObject TranslateNewObjectsBy(PdfPoint point)
    {
      CanvasObject.OffsetFromOriginalOrigo = point;

      return this;
    }

    /// <summary>
    /// The font size is multiplied as a float before positions are scaled; for example, factor 2
    /// turns Size 10 into 20.
    /// </summary>
    public virtual void ScaleEverything(double scalingFactor)
    {
      TextStyleObject.Size *= (float)scalingFactor;

      ScaleEverythingExceptFontSize(scalingFactor);
    }

    /// <summary>
    /// Scales the insertion point and the shared OffsetFromOriginalOrigo in place, leaving the font
    /// size as it is.
    /// </summary>
    public virtual void ScaleEverythingExceptFontSize(double scalingFactor)
    {
      TextLocation.Scale(scalingFactor);

      CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
    }

    public void ScaleCanvasObject()
    {
      ScalingObject.ScaleObject();
    }

    #endregion

    #region Helper

    private PdfLineSegment GetBottomTextLineSegment(string text)
    {
      // A tiny non-zero width keeps the segment of an empty line from collapsing to a point.
      double buildTextWidth = 0.001;

      if (!string.IsNullOrEmpty(text))
      {
        // Font width at the style size, divided by Conversion.PointToMillimeter to match the units
        // of the other segments.
        buildTextWidth = TextFont.GetWidth(text, TextStyleObject.Size) /
                         Conversion.PointToMillimeter;
      }

      PdfLineSegment line = new PdfLineSegment(new PdfPoint(0, 0),
        new PdfPoint(buildTextWidth, 0));

      // For center alignment the segment is shifted left by half its width, which puts the
      // insertion point at its middle. Right alignment shifts it left by its whole width, which
      // puts the insertion point at its end.
      if (SetTextAlignment == HorizontalAlignment.Center)
      {
        line.Subtract(new PdfPoint(buildTextWidth / 2, 0));
      }
      else if (SetTextAlignment == HorizontalAlignment.Right)
      {
        line.Subtract(new PdfPoint(buildTextWidth, 0));
      }

      // Method 'RotateAroundPoint' takes a point as it's first argument, 'pivot',
      // and a vector as it's second argument, 'direction'.
      // The 'pivot' marks the position of the 'zero angle'
      // and the 'direction' defines the angle in the direction of the vector.
      // The line is then rotated around this 'pivot' point.
      switch (SetTextAlignment)
      {
        case HorizontalAlignment.Left:
          {
            return line.RotateAroundPoint(line.Point1, TextDirection);
          }

        case HorizontalAlignment.Center:
          {
            return line.RotateAroundPoint(line.GetCenter(), TextDirection);
          }

        case HorizontalAlignment.Right:
          {
            return line.RotateAroundPoint(line.Point2, TextDirection);
          }

        default:
          throw new ArgumentOutOfRangeException();
      }
    }
    #endregion

    #region FluentInterface

    //Declare Type specific to all
    Type IFluentInterface.GetType() => GetType();

    #endregion
  }

  /// <summary>
  /// Measures the elements once in the constructor, then on Create draws them at that size into a
  /// form XObject. The resulting image is stored under this builder's GUID.
  /// </summary>
  internal sealed class CanvasToImageBuilder
  {
    #region Constructors

    public CanvasToImageBuilder(IPdfBuilder pdfBuilder, IBlockElement elements)
    {
      this.pdfBuilder = pdfBuilder;
      elementsObject.Add(elements);
      // The size is computed before any drawing, and Image uses it as the form's bounds.
      size = GetBlockElementSize();
    }

    public CanvasToImageBuilder(IPdfBuilder pdfBuilder, IEnumerable<IBlockElement> elements)
    {
      this.pdfBuilder = pdfBuilder;
      elementsObject.AddRange(elements);
      size = GetBlockElementSize();
    }
    #endregion

    #region PublicMethods

    /// <summary>
    /// Each call builds a new image and stores it under the same GUID, which is returned so callers
    /// can refer to the image.
    /// </summary>
    public string Create()
    {
      Images.Images.SetImageToReference(guid, Image());

      return guid;
    }

    public PdfPoint GetSize()
    {
      return size;
    }

    #endregion

    #region Helpers
    /// <summary>
    /// The form is made indirect in the builder's document, and a layout canvas over the form draws
    /// the one-column table at the measured size.
    /// </summary>
    private Image Image()
    {
      PdfDocument pdfDocument = pdfBuilder.Document.GetPdfDocument();

      float width = (float)size.GetX();
      float height = (float)size.GetY();

      //Here We declare the formXObject size
      Rectangle bBox = new Rectangle(0, 0, width, height);
      PdfFormXObject form = new PdfFormXObject(bBox);

      form.MakeIndirect(pdfDocument);

      iText.Layout.Canvas imageBuilderCanvas = new iText.Layout.Canvas(new PdfCanvas(form, pdfDocument), bBox);

      // Elements are stacked in a one-column, borderless table without padding or margin, matching
      // the layout measured in GetBlockElementSize.
      iText.Layout.Element.Table treeTable = new iText.Layout.Element.Table(1)
        .SetBorder(Border.NO_BORDER);

      foreach (IBlockElement blockElement in elementsObject)
      {
        treeTable.AddCell(new Cell()
          .Add(blockElement)
          .SetPadding(0)
          .SetMargin(0)
          .SetBorder(Border.NO_BORDER));
      }

      treeTable
        .SetMargin(0)
        .SetPadding(0);

      imageBuilderCanvas.Add(treeTable);

      // The bounding box is set on the form again after drawing, using the same rectangle.
      form.SetBBox(new PdfArray(bBox));

      return new Image(form)
        .SetMargins(0, 0, 0, 0)
        .SetPaddings(0, 0, 0, 0);
    }

    /// <summary>
    /// Builds the same table as Image and lays it out once to read its occupied width and height.
    /// </summary>
    private PdfPoint GetBlockElementSize()
    {
      iText.Layout.Element.Table treeTable = new iText.Layout.Element.Table(1)
        .SetBorder(Border.NO_BORDER);

      foreach (IBlockElement blockElement in elementsObject)
      {
        treeTable.AddCell(new Cell()
          .Add(blockElement)
          .SetPadding(0)
          .SetMargin(0)
          .SetBorder(Border.NO_BORDER));
      }

      treeTable
        .SetMargin(0)
        .SetPadding(0);

      // The renderer is attached to the document's renderer before layout, and the very large page
      // area keeps the table from being split.
      Rectangle boxWidth =
        treeTable.CreateRendererSubTree()
          .SetParent(pdfBuilder.Document.GetRenderer())
          .Layout(new LayoutContext(new LayoutArea(0, new PageSize(100000, 100000))))
          .GetOccupiedArea()
          .GetBBox();

      return new PdfPoint(boxWidth.GetWidth(), boxWidth.GetHeight());
    }
    #endregion

    #region Fields
    private readonly IPdfBuilder pdfBuilder;
    private readonly PdfPoint size;
    private readonly List<IBlockElement> elementsObject = new List<IBlockElement>();

    /// <summary>
    /// One GUID per builder; it is the key under which Create stores the image.
    /// </summary>
    private readonly string guid = Guid.NewGuid().ToString();
    #endregion
  }
}
