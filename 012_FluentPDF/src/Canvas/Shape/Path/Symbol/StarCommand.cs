/*
 * Draws a five-pointed star symbol centred on the shared centre point. It places five outer tips
 * at radius Size/2 and five inner corners at radius Size/5.2, then joins them alternately through
 * the PathBuilder. Each group of points is one start point rotated about the centre in steps of
 * π/2.5, which is 72 degrees. The outer points start due north and the inner points start due
 * south, so every inner corner lies midway between two tips.
 */
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using System;

namespace FluentPDF.Canvas.Shape.Path.Symbol {
    internal sealed class StarCommand : SymbolCommand {
        #region Constructors

        public StarCommand(PathBuilder pathBuilder, PointBuilder<ISizeBuilder<IPathBuilder>> center, double size) :
            base(pathBuilder, center, size) {
        }

        #endregion

        #region Methods

        public override void Create() {
            double centerX = this.Center.X;
            double centerY = this.Center.Y;

            var center = new PdfPoint(centerX, centerY);
            // With a size of 10, the tip lies 5 units above the centre.
            var northPoint = new PdfPoint(centerX, centerY + (this.Size / 2.0));
            var np1LowerCorner = northPoint.DeepCopy().Rotate(center, (1.0 * Math.PI) / 2.5);
            var np2LowerCorner = northPoint.DeepCopy().Rotate(center, (2.0 * Math.PI) / 2.5);
            var np3LowerCorner = northPoint.DeepCopy().Rotate(center, (3.0 * Math.PI) / 2.5);
            var np4LowerCorner = northPoint.DeepCopy().Rotate(center, (4.0 * Math.PI) / 2.5);

            // Size/2.6/2 equals Size/5.2, so a size of 10 puts this inner corner about 1.92 units
            // below the centre.
            var innerPentagon = new PdfPoint(centerX, centerY - ((this.Size / 2.6)) / 2.0);
            var ip1LowerCorner = innerPentagon.DeepCopy().Rotate(center, (1.0 * Math.PI) / 2.5);
            var ip2LowerCorner = innerPentagon.DeepCopy().Rotate(center, (2.0 * Math.PI) / 2.5);
            var ip3LowerCorner = innerPentagon.DeepCopy().Rotate(center, (3.0 * Math.PI) / 2.5);
            var ip4LowerCorner = innerPentagon.DeepCopy().Rotate(center, (4.0 * Math.PI) / 2.5);

            // Counting angles in the rotation direction, this visits points at 0, 36, 72 and so on
            // up to 324 degrees. It goes tip, inner, tip, inner, so ip3 (180+216=396, which is 36
            // degrees) follows the north tip.
            this.PathBuilder.MoveTo(northPoint.GetX(), northPoint.GetY())
                .LineTo(ip3LowerCorner.GetX(), ip3LowerCorner.GetY())
                .LineTo(np1LowerCorner.GetX(), np1LowerCorner.GetY())
                .LineTo(ip4LowerCorner.GetX(), ip4LowerCorner.GetY())
                .LineTo(np2LowerCorner.GetX(), np2LowerCorner.GetY())
                .LineTo(innerPentagon.GetX(), innerPentagon.GetY())
                .LineTo(np3LowerCorner.GetX(), np3LowerCorner.GetY())
                .LineTo(ip1LowerCorner.GetX(), ip1LowerCorner.GetY())
                .LineTo(np4LowerCorner.GetX(), np4LowerCorner.GetY())
                .LineTo(ip2LowerCorner.GetX(), ip2LowerCorner.GetY())
                .Close();
        }
        #endregion
    }
}
