/*
 * Draws a circle symbol by adding a circle to the owning path, centred on the symbol centre with a
 * radius of half the symbol size, so size 4 gives radius 2.
 */
using FluentPDF.Common.PointBuilder;

namespace FluentPDF.Canvas.Shape.Path.Symbol
{
    internal sealed class CircleSymbolCommand : SymbolCommand
    {
        public CircleSymbolCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center,
            double size) : base(pathBuilder, center, size)
        {
        }

        public override void Create()
        {
            var x = Center.X;
            var y = Center.Y;
            PathBuilder.Circle().Center(x, y).Radius(Size / 2).Build();
        }
    }
}
