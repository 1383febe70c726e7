/*
 * Draws a downward triangle whose width and height equal Size, centred on the shared centre point,
 * as the mirror image of the upward triangle.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    internal sealed class TriangleDownCommand : SymbolCommand {
        #region Constructors

        public TriangleDownCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size) {
        }
        #endregion

        #region Methods
        public override void Create() {
            double centerX = this.Center.X;
            double centerY = this.Center.Y;

            // It starts at the upper left, goes down to the apex below the centre, then to the
            // upper right. With centre (0,0) and size 4 the points are (-2,2), (0,-2) and (2,2).
            this.PathBuilder.MoveTo(centerX - this.Size / 2.0, centerY + this.Size / 2.0)
                .LineTo(centerX, centerY - this.Size / 2.0)
                .LineTo(centerX + this.Size / 2.0, centerY + this.Size / 2.0)
                .Close();
        }
        #endregion
    }
}
