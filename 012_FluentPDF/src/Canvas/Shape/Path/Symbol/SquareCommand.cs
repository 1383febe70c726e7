/*
 * Draws a square symbol of side Size, centred on the shared centre point, by emitting a move,
 * three line segments and a close through the PathBuilder. For example, centre (0,0) with size 4
 * gives the corners (-2,2), (2,2), (2,-2) and (-2,-2).
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    internal sealed class SquareCommand : SymbolCommand {
        #region Constructors

        public SquareCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size) {
        }

        #endregion

        #region Methods

        public override void Create() {
            // The centre is read when drawing happens, so translations and scaling applied earlier
            // are used.
            double centerX = this.Center.X;
            double centerY = this.Center.Y;

            // The corners are visited starting at the upper left and going clockwise.
            this.PathBuilder
                .MoveTo(centerX - this.Size / 2.0, centerY + this.Size / 2.0)
                .LineTo(centerX + this.Size / 2.0, centerY + this.Size / 2.0)
                .LineTo(centerX + this.Size / 2.0, centerY - this.Size / 2.0)
                .LineTo(centerX - this.Size / 2.0, centerY - this.Size / 2.0)
                .Close()
                .Build();
        }

        #endregion
    }
}
