/*
 * Adds an X symbol to the owning path as two diagonal segments through the centre, each starting
 * with its own MoveTo so the two segments are not joined.
 */
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal sealed class CrossCommand : SymbolCommand
    {
        public CrossCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size)
        {
        }

        public override void Create()
        {
            var x = Center.X;
            var y = Center.Y;
            var halfSize = Size / 2;
            // Size 4 at (0, 0) gives one segment from (-2, -2) to (2, 2) and another from (-2, 2)
            // to (2, -2).
            PathBuilder.MoveTo(x - halfSize, y - halfSize).LineTo(x + halfSize, y + halfSize);
            PathBuilder.MoveTo(x - halfSize, y + halfSize).LineTo(x + halfSize, y - halfSize);
        }
    }
}
