/*
 * Draws an upward triangle whose width and height both equal Size, centred on the shared centre
 * point.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    internal sealed class TriangleCommand : SymbolCommand {
        #region Constructors

        public TriangleCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size) {
        }

        #endregion

        #region Methods

        public override void Create() {
            double centerX = this.Center.X;
            double centerY = this.Center.Y;

            // It starts at the lower left, goes up to the apex above the centre, then to the lower
            // right. Close then adds the base. With centre (0,0) and size 4 the points are
            // (-2,-2), (0,2) and (2,-2).
            this.PathBuilder
                .MoveTo(centerX - this.Size / 2.0, centerY - this.Size / 2.0)
                .LineTo(centerX, centerY + this.Size / 2.0)
                .LineTo(centerX + this.Size / 2.0, centerY - this.Size / 2.0)
                .Close();
        }

        #endregion
    }
}
