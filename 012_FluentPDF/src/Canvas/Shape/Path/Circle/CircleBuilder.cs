/*
 * Collects a circle's centre and radius for a path and appends one CircleCommand to it. The caller
 * sets the centre first, either by coordinates or through the point builder's relative placement.
 * Radius then adds the command to the owning PathBuilder's Path and hands control back to that
 * builder. The centre builder is passed to the command as it is, so any later change to that
 * builder is seen by the command.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Circle {
    internal sealed class CircleBuilder : ICircleBuilder {
        #region Fields

        /// <summary>
        /// Centre point; its parent is this builder, so relative placement returns here for the
        /// Radius step.
        /// </summary>
        private readonly PointBuilder<IRadiusBuilder<IPathBuilder>> center;
        private readonly PathBuilder pathBuilder;

        #endregion

        #region Constructors

        internal CircleBuilder(PathBuilder pathBuilder) {
            this.pathBuilder = pathBuilder;
            // The point builder shares the path's CanvasObject, so the centre is placed on the
            // same canvas as the rest of the path.
            this.center = new PointBuilder<IRadiusBuilder<IPathBuilder>>(this, pathBuilder.CanvasObject);
        }

        #endregion

        #region ICenterBuilder Methods

        public IRadiusBuilder<IPathBuilder> Center(double x, double y) {
            // The InsertionPoint result is ignored and this builder is returned, so Radius is the
            // only next step.
            this.center.InsertionPoint(x, y);
            return this;
        }

        public IRelativeToName<IRadiusBuilder<IPathBuilder>> Center() => this.center;

        #endregion

        #region IRadiusBuilder<Pathbuilder> Methods

        public IPathBuilder Radius(double radius) {
            // The command is added only here, so a chain that stops after Center adds nothing to
            // the path.
            this.pathBuilder.Path.Add(new CircleCommand(this.center, radius));
            return this.pathBuilder;
        }

        #endregion
    }
}
