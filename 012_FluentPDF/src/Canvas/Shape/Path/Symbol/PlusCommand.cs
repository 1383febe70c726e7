/*
 * Adds a plus symbol to the owning path as one horizontal and one vertical segment through the
 * centre, each as long as the symbol size.
 */
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal sealed class PlusCommand : SymbolCommand
    {
        public PlusCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size)
        {
        }

        public override void Create()
        {
            var x = Center.X;
            var y = Center.Y;
            // Size 4 at (0, 0) draws from (-2, 0) to (2, 0), then from (0, 2) to (0, -2).
            PathBuilder.MoveTo(x - Size / 2, y).LineTo(x + Size / 2, y);
            PathBuilder.MoveTo(x, y + Size / 2).LineTo(x, y - Size / 2);
        }
    }
}
