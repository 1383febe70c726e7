/*
 * Adds a diamond symbol to the owning path, with corners half the size to the left of, above, to
 * the right of and below the centre, closed back to the first corner.
 */
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal sealed class DiamondCommand : SymbolCommand
    {
        public DiamondCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center,
            double size) : base(pathBuilder, center, size)
        {
        }

        public override void Create()
        {
            var x = Center.X;
            var y = Center.Y;
            // Size 4 at (0, 0) visits (-2, 0), (0, 2), (2, 0) and (0, -2), then closes.
            PathBuilder.MoveTo(x - Size / 2, y).LineTo(x, y + Size / 2).LineTo(x + Size / 2, y)
                .LineTo(x, y - Size / 2).Close();
        }
    }
}
