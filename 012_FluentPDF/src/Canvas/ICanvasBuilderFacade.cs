/*
 * Defines the canvas API. ICanvasBuilderFacade is the public entry point: its Add methods open
 * sub-builders, many of which start at an insertion point, and it also answers queries about
 * corners, sizes and object positions. The internal ICanvasObject and ICreateCanvasObject describe
 * the objects a canvas holds. The offset and relative-to interfaces are shared pieces that both
 * sides use.
 */
using FluentPDF.Breaking.NewPage.BestFit;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Canvas.Content.Section;
using FluentPDF.Canvas.Scaling;
using FluentPDF.Chart;
using FluentPDF.ColorScheme.ColorSchemeBuilder;
using FluentPDF.Common;
using FluentPDF.Common.Placement;
using FluentPDF.Common.Size;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Regular;
using iText.Layout.Element;
using Shape = FluentPDF.Canvas.Shape;
using Structure = FluentPDF.Canvas.Shape.Structure;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Text.Style;
using FluentPDF.Canvas.Content.ComboBox;


namespace FluentPDF.Canvas
{
    public interface ICanvasBuilderFacade: IBoxPositionBuilder<ICanvasBuilderFacade>, IFluentInterface, ICanvasOffsetObjects<ICanvasBuilderFacade>
    {
        ILayerTypeBuilder Layer { get; }
        
        Structure.IStructureBuilderFacade AddStructure { get; }
        /// <summary>
        /// AddShape returns a path builder, and AddContent returns content with tooltip support;
        /// ExcelTableExport uses both of these.
        /// </summary>
        Shape.Path.IPathBuilder AddShape();

        IInsertionPointBuilder<Content.IContentToolTipBuilder<ICanvasBuilderFacade>> AddContent();
        IInsertionPointBuilder<IAppendText<Content.ICanvasTextBuilder>> AddText();
        ISectionTypeBuilder<IInsertionPointBuilder<IAppendText<ISectionBuilderCanvas>>> AddSection();
        Content.MultiLeader.IArrowHeadLocation AddMultiLeader();
        IInsertionPointBuilder<Content.InCircle.ICanvasCircleContentBuilder> AddContentInCircle();
        IColorSchemeBuilderFacade AddColorScheme();
        IInsertionPointBuilder<IColumnAddLayerBuilder> AddTable();
        IInsertionPointBuilder<IComboBoxDirectionBuilder> AddComboBox();
        /// <summary>
        /// Translate takes x and y offsets and returns the same facade, so the chain can continue.
        /// </summary>
        ICanvasBuilderFacade Translate(double x, double y);   
        IInsertionPointBuilder<IButtonBuilder> AddHideLayerButton();
        IInsertionPointBuilder<IWidthBuilder<IHeightBuilder<IUserChartBuilder>>> AddChart();
        /// <summary>
        /// Each corner and size query has an includeStructureObjects parameter that defaults to
        /// true. The NoButtons methods are separate calls with the same parameter.
        /// </summary>
        PdfPoint LeftLowerCorner(bool includeStructureObjects = true);
        PdfPoint RightTopCorner(bool includeStructureObjects = true);
        PdfPoint LeftLowerCornerNoButtons(bool includeStructureObjects = true);
        PdfPoint RightTopCornerNoButtons(bool includeStructureObjects = true);
        PdfPoint GetCurrentCanvasSize(bool includeStructureObjects = true);
        /// <summary>
        /// Takes a point given in canvas coordinates and returns a PdfPoint for the current page.
        /// </summary>
        PdfPoint GetCurrentPageLocationOfPointOnCanvas(double x, double y);
        PdfPoint GetCurrentCanvasSizeNoButtons(bool includeStructureObjects = true);
        IPdfBuilder Build();
        /// <summary>
        /// The new modifier hides an inherited BuildDoNotRelease. This version returns a
        /// relative-to-page placement chain that leads back to this facade, whereas Build ends at
        /// the PDF builder.
        /// </summary>
        new IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> BuildDoNotRelease();
        IScaleCanvasBuilder Scaling();
        IBlockElement ToBlockElement();
        /// <summary>
        /// Stores the canvas under a reference name and returns the PDF builder. GetObjectPosition
        /// later looks positions up by such a name.
        /// </summary>
        IPdfBuilder StoreAsImage(string referenceName);
        IBoundingBox GetLastAddedObjectPosition();
        IBoundingBox GetObjectPosition(string referenceName);
        /// <summary>
        /// A named group gives back an action builder over ICanvasBuilder, and a named no-overlap
        /// group comes back as INoOverLapGroup.
        /// </summary>
        IActionBuilder<ICanvasBuilder> GetGroup(string groupName);
        INoOverLapGroup GetNoOverlapGroup(string groupName);
    }

    /// <summary>
    /// Internal contract for each object on a canvas: bounding box, offset, scaling and creation,
    /// plus z-index, layer, group, reference and validity queries. Construct takes a CanvasObject
    /// and returns an ICanvasObject.
    /// </summary>
    internal interface ICanvasObject: IBoundingBox, IFluentInterface, ICanvasOffsetObjects<ICanvasObject>, IScaleCanvasObjects, ICreateCanvasObject
    {
        bool IsValid();
        void SetGroup();
        CanvasType GetCanvasType();
        long GetZIndex();
        string GetBuildReference();
        bool IsRelativeToCanvas();
        string GetLayerName();
        string GetGroupName();
        bool IsExcludeFromGlobalScaling();
        ICanvasObject Construct(CanvasObject canvasObject);
    }

    /// <summary>
    /// Creating an object takes two calls, Create for the object and CreateAction for its action.
    /// IComboBoxOption has the same contract.
    /// </summary>
    internal interface ICreateCanvasObject
    {
        void Create();
        void CreateAction();
    }
    
    /// <summary>
    /// The offset is given as x and y or as a point and returns the same builder type. Both
    /// ICanvasBuilderFacade and ICanvasObject use it.
    /// </summary>
    public interface ICanvasOffsetObjects<out TBuilder>
    {
        TBuilder TranslateNewObjectsBy(double x, double y);
        TBuilder TranslateNewObjectsBy(PdfPoint point);
    }

    /// <summary>
    /// Adds canvas-relative placement next to the inherited page-relative placement, and both paths
    /// return TBuilder.
    /// </summary>
    public interface IRelativeToCanvas<out TBuilder> : IRelativeToPage<TBuilder, TBuilder>, IFluentInterface
    {
        TBuilder RelativeToCanvas(double x, double y);
    }
}
