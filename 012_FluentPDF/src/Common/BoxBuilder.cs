/*
 * Collects two corner points in a fixed fluent order, then returns control to the caller's
 * builder. StartPoint returns this object typed as the end-point step, and EndPoint returns the
 * wrapped TBuilder, so every chain goes start, then end, then back. Both point builders draw on
 * the same canvas object, and Scale and GetBoundingBox act on the two points together.
 */
using FluentPDF.Canvas;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Common
{
    public class BoxBuilder<TBuilder> : IStartPointBuilder<IEndPointBuilder<TBuilder>>, IFluentInterface, IEndPointBuilder<TBuilder>
    {
        private readonly PointBuilder<IEndPointBuilder<TBuilder>> startPoint;
        private readonly PointBuilder<TBuilder> endPoint;

        internal BoxBuilder(CanvasObject canvasObject, TBuilder builder)
        {
            // Giving this as the return target is what makes the start-point step continue into
            // EndPoint.
            startPoint = new PointBuilder<IEndPointBuilder<TBuilder>>(this, canvasObject);
            endPoint = new PointBuilder<TBuilder>(builder, canvasObject);
        }

        public IEndPointBuilder<TBuilder> StartPoint(double x, double y) => startPoint.InsertionPoint(x, y);

        public IRelativeToName<IEndPointBuilder<TBuilder>> StartPoint() => startPoint;

        public TBuilder EndPoint(double x, double y) => endPoint.InsertionPoint(x, y);
        public IRelativeToName<TBuilder> EndPoint() => endPoint;

        internal void Scale(double scale)
        {
            startPoint.Scale(scale);
            endPoint.Scale(scale);
        }

        internal BoundingBox2D GetBoundingBox() => new BoundingBox2D(startPoint.GetLocation(), endPoint.GetLocation());

        System.Type IFluentInterface.GetType() => GetType();
    }
}
