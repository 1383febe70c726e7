/*
 * Builds one arc path command through a fixed chain: center, radius, start angle, end angle. The
 * values stay in fields until EndAngle appends an ArcCommand to the owning PathBuilder's Path and
 * hands control back to it.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Canvas.Shape.Path.Circle;

namespace FluentPDF.Canvas.Shape.Path.Arc
{
    internal sealed class ArcBuilder : IArcBuilder
    {
        private readonly PointBuilder<IRadiusBuilder<IStartAngle>> center;
        private double radius;
        private double startAngle;
        private double endAngle;

        private readonly PathBuilder pathBuilder;


        internal ArcBuilder(PathBuilder pathBuilder)
        {
            this.pathBuilder = pathBuilder;
            // The center point builder returns this builder once set, so both Center overloads
            // continue to Radius; the builder itself, not a fixed point, is passed to ArcCommand.
            center = new PointBuilder<IRadiusBuilder<IStartAngle>>(this, pathBuilder.CanvasObject);
        }

        public IRadiusBuilder<IStartAngle> Center(double x, double y)
        {
            center.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IRadiusBuilder<IStartAngle>> Center()
        {
            return center;
        }

        public IStartAngle Radius(double inputRadius)
        {
            radius = inputRadius;
            return this;
        }

        public IEndAngle StartAngle(double angle)
        {
            startAngle = angle;
            return this;
        }

        public IPathBuilder EndAngle(double angle)
        {
            endAngle = angle;
            // Nothing is added to the path until this last step of the chain.
            pathBuilder.Path.Add(new ArcCommand(center, radius, startAngle, endAngle));
            return pathBuilder;
        }
    }
}
