/*
 * Builds a path as an ordered list of commands through a fluent API. Each MoveTo, LineTo and Close
 * call appends one command, while curve, arc, circle, arrow and symbol calls hand off to their own
 * builders. The list is the shared state: Translate and Rotate are forwarded to every command, and
 * the bounding box is folded from each command's corners and then widened by half the stroke
 * width. Scaling changes the style, the cached corners, the canvas object's offset and every
 * command. Styling lives in a ShapeStyleBuilder that is created on first use, and Create runs that
 * style's Create inside a saved and restored graphics state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Shape.Path.Arc;
using FluentPDF.Canvas.Shape.Path.ArrowTo;
using FluentPDF.Canvas.Shape.Path.Circle;
using FluentPDF.Canvas.Shape.Path.Curve;
using FluentPDF.Canvas.Shape.Path.Style;
using FluentPDF.Canvas.Shape.Path.Symbol;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using FluentPDF.Reference;
using iText.Kernel.Colors;

namespace FluentPDF.Canvas.Shape.Path
{
    internal sealed class PathBuilder : CanvasObjectBuilder<IPathBuilder>, IPathBuilder
    {
        /// <summary>
        /// These hold the result of the last corner calculation; each call overwrites them and
        /// ScaleEverythingExceptFontSize rescales them.
        /// </summary>
        private PdfPoint leftLowerCorner;
        private PdfPoint rightTopCorner;
        internal ShapeStyleBuilder ShapeStyle;
        /// <summary>
        /// Commands stay in insertion order, which matters because each LineTo or curve continues
        /// from the previous command's end on the canvas.
        /// </summary>
        internal readonly List<IPathCommand> Path = new List<IPathCommand>();

        /// <summary>
        /// Fixed-coordinate form: the point is placed at (x, y) immediately, and the builder itself
        /// is returned for chaining.
        /// </summary>
        public IPathBuilder MoveTo(double x, double y)
        {
            PointBuilder<IPathBuilder> pointBuilder =
                new PointBuilder<IPathBuilder>(this, CanvasObject);
            pointBuilder.InsertionPoint(x, y);
            MoveToCommand canvasObject = new MoveToCommand(pointBuilder);
            Path.Add(canvasObject);
            return this;
        }

        /// <summary>
        /// Open form: the command is already in Path, and the returned point builder lets the
        /// caller position that point relative to a name.
        /// </summary>
        public IRelativeToName<IPathBuilder> MoveTo()
        {
            var pointBuilder = new PointBuilder<IPathBuilder>(this, CanvasObject);
            MoveToCommand canvasObject = new MoveToCommand(pointBuilder);
            Path.Add(canvasObject);
            return pointBuilder;
        }

        public IPathBuilder LineTo(double x, double y)
        {
            PointBuilder<IPathBuilder> pointBuilder = new PointBuilder<IPathBuilder>(this, CanvasObject);
            pointBuilder.InsertionPoint(x, y);
            LineToCommand lineToCommand = new LineToCommand(pointBuilder);
            Path.Add(lineToCommand);
            return this;
        }

        public IRelativeToName<IPathBuilder> LineTo()
        {
            var pointBuilder = new PointBuilder<IPathBuilder>(this, CanvasObject);
            LineToCommand lineToCommand = new LineToCommand(pointBuilder);
            Path.Add(lineToCommand);
            return pointBuilder;
        }

        /// <summary>
        /// Unlike LineTo, nothing is appended to Path here; the point goes to the ArrowBuilder,
        /// which is returned for further arrow settings.
        /// </summary>
        public IArrowBuilder ArrowTo(double x, double y)
        {
            var arrowBuilder = new ArrowBuilder(this, ArrowStyle.Arrow);
            PointBuilder<IArrowBuilder> pointBuilder = new PointBuilder<IArrowBuilder>(arrowBuilder, CanvasObject);
            pointBuilder.InsertionPoint(x, y);
            arrowBuilder.SetPoint(pointBuilder);
            return arrowBuilder;
        }

        public IRelativeToName<IArrowBuilder> ArrowTo()
        {
            var arrowBuilder = new ArrowBuilder(this, ArrowStyle.Arrow);
            PointBuilder<IArrowBuilder> pointBuilder = new PointBuilder<IArrowBuilder>(arrowBuilder, CanvasObject);
            arrowBuilder.SetPoint(pointBuilder);
            return pointBuilder;
        }

        /// <summary>
        /// Same flow as ArrowTo, but the builder is created with ArrowStyle.SpanDirection.
        /// </summary>
        public IArrowBuilder SpanDirectionArrowTo(double x, double y)
        {
            var arrowBuilder = new ArrowBuilder(this, ArrowStyle.SpanDirection);
            PointBuilder<IArrowBuilder> pointBuilder = new PointBuilder<IArrowBuilder>(arrowBuilder, CanvasObject);
            pointBuilder.InsertionPoint(x, y);
            arrowBuilder.SetPoint(pointBuilder);
            return arrowBuilder;
        }

        public IRelativeToName<IArrowBuilder> SpanDirectionArrowTo()
        {
            var arrowBuilder = new ArrowBuilder(this, ArrowStyle.SpanDirection);
            PointBuilder<IArrowBuilder> pointBuilder = new PointBuilder<IArrowBuilder>(arrowBuilder, CanvasObject);
            arrowBuilder.SetPoint(pointBuilder);
            return pointBuilder;
        }

        public IPathBuilder CurveFromTo(double x1, double y1, double x3, double y3)
        {
            return CurveFromTo().Point1(x1, y1).Point3(x3, y3);
        }

        public IBezierPoint1Builder<IBezierPoint3Builder<IPathBuilder>> CurveFromTo()
        {
            return new CurveFromToBuilder(this, CanvasObject);
        }

        /// <summary>
        /// The cast exposes the curve builder's Point1 step so all three Bezier points can be
        /// given. The four-argument overload below casts to the Point2 step instead and supplies no
        /// first point.
        /// </summary>
        public IPathBuilder CurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return ((IBezierPoint1Builder<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>>) CurveTo())
                .Point1(x1, y1).Point2(x2, y2).Point3(x3, y3);
        }

        public IPathBuilder CurveTo(double x2, double y2, double x3, double y3)
        {
            return ((IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>) CurveTo()).Point2(x2, y2)
                .Point3(x3, y3);
        }

        public IBeginCurveToBuilder CurveTo()
        {
            return new CurveToCommand(this, CanvasObject);
        }

        public ICenterBuilder<IRadiusBuilder<IPathBuilder>> Circle()
        {
            return new CircleBuilder(this);
        }

        public ICenterBuilder<IRadiusBuilder<IStartAngle>> Arc()
        {
            return new ArcBuilder(this);
        }

        public ISymbolBuilder<ICenterBuilder<ISizeBuilder<IPathBuilder>>> Symbol()
        {
            return new SymbolBuilder(this);
        }

        /// <summary>
        /// A close has no point to position, so it gets the canvas builder directly.
        /// </summary>
        public IPathBuilder Close()
        {
            Path.Add(new CloseCommand(CanvasObject.CanvasBuilder));
            return this;
        }

        /// <summary>
        /// The style builder is created once and then reused, so settings chained from separate Set
        /// calls all land on the same object.
        /// </summary>
        public IShapeStyleBuilder Set()
        {
            if (ShapeStyle != null) return ShapeStyle;
            ShapeStyle = new ShapeStyleBuilder(this);
            ShapeStyle.Construct(CanvasObject);
            return ShapeStyle;
        }

        public IPathBuilder Translate(double x, double y)
        {
            foreach (IPathCommand command in Path)
                command.Translate(x, y);
            return this;
        }

        public IPathBuilder Translate(PdfPoint point)
        {
            return Translate(point.GetX(), point.GetY());
        }

        public IPathBuilder Rotate(double angle)
        {
            foreach (IPathCommand command in Path)
                command.Rotate(angle);
            return this;
        }

        /// <summary>
        /// An empty path returns (1e9, 1e9) here, and RightTopCorner returns (-1e9, -1e9), which
        /// makes an inverted box. Otherwise the fold starts at (1e6, 1e6) and MinimumSize is
        /// applied with each command's corner in turn.
        /// </summary>
        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            leftLowerCorner = new PdfPoint(Math.Pow(10, 6), Math.Pow(10, 6));
            foreach (IPathCommand command in Path)
                leftLowerCorner.MinimumSize(command.LeftLowerCorner());
            // When a stroke colour is set, half the line width is added around the box, because
            // the stroke straddles the path. A width w adds w / Conversion.PointToMillimeter / 2
            // on each side; with no style or no stroke colour the margin is 0.
            var roundOffError = ShapeStyle?.StrokeColor.GetColor() == null
                ? 0
                : ShapeStyle.StrokeLineWidthUnitInPoints / Conversion.PointToMillimeter / 2;
            return leftLowerCorner.Subtract(roundOffError, roundOffError);
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            rightTopCorner = new PdfPoint(-Math.Pow(10, 6), -Math.Pow(10, 6));
            foreach (IPathCommand command in Path)
                rightTopCorner.MaximumSize(command.RightTopCorner());
            var roundOffError = ShapeStyle?.StrokeColor.GetColor() == null
                ? 0
                : ShapeStyle.StrokeLineWidthUnitInPoints / Conversion.PointToMillimeter / 2;
            return rightTopCorner.Add(roundOffError, roundOffError);
        }

        /// <summary>
        /// Paths carry no font size, so both scaling entry points do the same work.
        /// </summary>
        public override void ScaleEverything(double scalingFactor)
        {
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            ShapeStyle?.ScaleEverythingExceptFontSize(scalingFactor);
            leftLowerCorner?.Scale(scalingFactor);
            rightTopCorner?.Scale(scalingFactor);
            // The canvas object's offset from its original origin is scaled by the same factor as
            // the commands.
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            foreach (var pathCommand in Path)
            {
                pathCommand.Scale(scalingFactor);
            }
        }

        /// <summary>
        /// A path counts as valid once it holds any command, even a lone Close.
        /// </summary>
        public override bool IsValid()
        {
            return Path.Any();
        }

        public override void Create()
        {
            // SaveState and RestoreState wrap the style, so colour and width changes it makes do
            // not carry over to objects drawn afterwards. With no style, only the save and restore
            // are emitted.
            CanvasObject.CanvasBuilder.PdfCanvas.SaveState();
            ShapeStyle?.Create();
            CanvasObject.CanvasBuilder.PdfCanvas.RestoreState();
        }

        public override void CreateAction()
        {
            ShapeStyle?.CreateAction();
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.PathBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            return this;
        }

        /// <summary>
        /// ShapeStyle is read without a null check, so Set must have been called first.
        /// </summary>
        internal DeviceRgb GetArrowColor()
        {
            return ShapeStyle.GetArrowColor();
        }
    }
}
