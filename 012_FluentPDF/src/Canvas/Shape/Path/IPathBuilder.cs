using FluentPDF.Canvas.Shape.Path.ArrowTo;
using FluentPDF.Canvas.Shape.Path.Arc;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Canvas.Shape.Path.Curve;
using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Path
{
    /// <summary>
    /// Interface for creating a pdf path 
    /// </summary>
    public interface IPathBuilder : IDefaultBuildCanvas<IPathBuilder>, IActionBuilder<IPathBuilder>
        , IBuilder<ICanvasBuilderFacade>, IRotationBuilder<IPathBuilder>,
        ITranslationBuilder<IPathBuilder>
    {
        /// <summary>
        /// Absolute start point of path, change the origin of the path. 
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>pdf path</returns>
        IPathBuilder MoveTo(double x, double y);

        /// <summary>
        /// Relative start point of path, change the origin of the path
        /// </summary>
        /// <returns>setting for the relative move to</returns>
        IRelativeToName<IPathBuilder> MoveTo();

        /// <summary>
        /// Line to position, line will be draw from the last point or origin of the canvas to the specified point
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>pdf path</returns>
        IPathBuilder LineTo(double x, double y);

        /// <summary>
        /// Relative line to position, line will be draw from the last point or origin of the canvas
        /// by the offset (width, height)
        /// </summary>
        /// <returns>setting for the relative line to</returns>
        IRelativeToName<IPathBuilder> LineTo();

        /// <summary>
        /// Line to sign that draw a arrow from the last point or origin of the canvas to the specified point
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>arrow setting to draw a arrow at this line</returns>
        IArrowBuilder ArrowTo(double x, double y);

        /// <summary>
        /// Relative arrow to position, line will be draw from the last point or origin of the canvas
        /// by the offset (width, height)
        /// </summary>
        IRelativeToName<IArrowBuilder> ArrowTo();

        /// <summary>
        /// See <see cref="ArrowTo(double x, double y)"/> method
        /// </summary>
        /// <param name="x">x-coordinate</param>
        /// <param name="y">y-coordinate</param>
        /// <returns>pdf path</returns>
        IArrowBuilder SpanDirectionArrowTo(double x, double y);

        /// <summary>
        /// See <see cref="ArrowTo()"/> method
        /// </summary>
        /// <returns>setting for the relative arrow to</returns>
        IRelativeToName<IArrowBuilder> SpanDirectionArrowTo();

        /// <summary>
        /// Curved line from the last point to the speficed point (x1, y1) and end point (x3, y3) with using Bezierspline.
        /// </summary>
        /// <param name="x1">x-coordinate for the Spline</param>
        /// <param name="y1">y-coordinate for the Spline</param>
        /// <param name="x3">x-coordinate for the end point</param>
        /// <param name="y3">y-coordinate for the end point</param>
        /// <returns>pdf path</returns>
        IPathBuilder CurveFromTo(double x1, double y1, double x3, double y3);

        /// <summary>
        /// Curved line from the last point to the speficed point with using Bezierspline.
        /// You have to enter a first point of the line (can be an absolute or relative position).
        /// Then you have to enter the Bezierspline (also can be an absolute or relative position) and 
        /// at last you have to enter the end point of the line (also can be an absolute or relative position)
        ///
        /// e.g. CurveFromTo().Point1(5,50).Point2(80,0).point3(70,0)
        /// </summary>
        /// <returns>Start point for the curve from to setting</returns>
        IBezierPoint1Builder<IBezierPoint3Builder<IPathBuilder>> CurveFromTo();

        /// <summary>
        /// Curved line starts at the last point or origin of the canvas and ends at the speficed point with using Bezierspline. There is enough to set the Bezierspline position,
        /// because the start point is setting implicite.
        /// </summary>
        /// <param name="x1">x-coordinate for the Spline</param>
        /// <param name="y1">y-coordinate for the Spline</param>
        /// <param name="x2">x-coordinate for the Spline</param>
        /// <param name="y2">y-coordinate for the Spline</param>
        /// <param name="x3">x-coordinate for the end point</param>
        /// <param name="y3">y-coordinate for the end point</param>
        /// <returns>pdf path</returns>
        IPathBuilder CurveTo(double x1, double y1, double x2, double y2, double x3, double y3);

        /// <summary>
        /// Curved line from the last point to the speficed point with using Bezierspline. The start point is not setting because the 
        /// last point or origin of the canvas is the start position
        /// </summary>
        /// <param name="x2">x-coordinate for the Spline</param>
        /// <param name="y2">y-coordinate for the Spline</param>
        /// <param name="x3">x-coordinate for the end point</param>
        /// <param name="y3">y-coordinate for the end point</param>
        /// <returns>pdf path</returns>
        IPathBuilder CurveTo(double x2, double y2, double x3, double y3);

        /// <summary>
        /// Curved line from the last point to the speficed point with using Bezierspline. The start point is not setting because the 
        /// last point or origin of the canvas is the start position
        /// You have to enter a Point for the Bezierspline and then the end point of the line 
        ///
        /// e.g. CurveTo().Point2(5,50).Point3(70,0)
        /// </summary>
        /// <returns>Bezier start point</returns>
        IBeginCurveToBuilder CurveTo();

        /// <summary>
        /// Create a circle with the radius and the center, which center is can set relativ or absolute
        /// </summary>
        /// <returns>circle builder</returns>
        ICenterBuilder<IRadiusBuilder<IPathBuilder>> Circle();

        /// <summary>
        /// Add a circle arc with the start- and end angle, the radius and the center, which center is can set relativ or absolute.
        /// Arc is svg path object. Arc coordinates depends to the image size (initial image is considered with a height of 100px)
        /// Coordinate y increases down!!!
        /// </summary>
        /// <returns>setting for an arc</returns>
        ICenterBuilder<IRadiusBuilder<IStartAngle>> Arc();

        /// <summary>
        /// Create a symbol, just use a symbol and a svg path object. Border is set with path, you can set a path for the symbol from svg path object and he will be take over.
        /// </summary>
        /// <returns>symbol builder for setting a symbol</returns>
        ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>> Symbol();

        /// <summary>
        /// Close the path. Last and start point will be connected wherewith a closed shape can be set.
        /// </summary>
        /// <returns>pdf path</returns>
        IPathBuilder Close();

        /// <summary>
        /// This method are changing the path style e.g. fill color, line color, line width etc.
        /// </summary>
        /// <returns>shapeStyleBuilder for changing the style</returns>
        IShapeStyleBuilder Set();
    }
}
