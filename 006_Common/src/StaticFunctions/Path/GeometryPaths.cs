/*
 * Builds drawable view models for a dimension annotation between two points. These are two
 * arrowheads with their tips at the points, two line segments when the distance is long enough,
 * and the label text centered at the midpoint. Geometry strings use path commands built with
 * string.Format. Commas are then replaced with dots so that cultures with a comma decimal
 * separator still produce valid numbers.
 */
using System;
using System.Collections.Generic;
using Common.Enum;
using Common.Geometry;
using Common.ViewModels.Drawing;

namespace Common.StaticFunctions.Path
{
    using Math = System.Math;
    public static class GeometryPaths
    {

        public static List<NodeViewModel> DimensionLine(Point2D start, Point2D end, string text, double size = 12)
        {
            double alpha = Math.Atan2(end.Y - start.Y, end.X - start.X);
            double rotationInDegrees = alpha * 180 / Math.PI;
            double dimensionLength = Math.Sqrt(Math.Pow((end.X - start.X), 2) + Math.Pow((end.Y - start.Y), 2));
            List<NodeViewModel> items = new()
            {
                Arrow(start, 180 + rotationInDegrees, size / 2),
                Arrow(end, 0 + rotationInDegrees, size / 2)
            };

            // Segments are drawn only when the length exceeds four times size. Each ends 2·size
            // short of the midpoint, leaving a gap of 4·size for the label. Example: size 12 and
            // length 100 make each segment end 26 units from its point.
            if ((size * 4) < dimensionLength)
            {
                items.Add(new PathWithCommands()
                {
                    Geometry = string.Format("M {0} {1} L {2} {3}", start.X + size / 20 * Math.Cos(alpha), start.Y - (size / 20) * Math.Sin(alpha), start.X + (dimensionLength / 2 - size * 2) * Math.Cos(alpha), start.Y + (dimensionLength / 2 - size * 2) * Math.Sin(alpha)).Replace(",", "."),
                    StrokeThickness = size / 20,
                    Stroke = Color.MaterialDesignBody,
                });
                items.Add(new PathWithCommands()
                {
                    Geometry = string.Format("M {0} {1} L {2} {3}", (end.X - (size / 20) * Math.Cos(alpha)), (end.Y - (size / 20) * Math.Sin(alpha)), (end.X - (dimensionLength / 2 - size * 2) * Math.Cos(alpha)), (end.Y - (dimensionLength / 2 - size * 2) * Math.Sin(alpha))).Replace(",", "."),
                    StrokeThickness = size / 20,
                    Stroke = Color.MaterialDesignBody,
                });
            }
            // The label sits at the midpoint of start and end; MoveToCenter is set so the text is
            // positioned by its center.
            items.Add(new TextNodeViewModel()
            {
                MoveToCenter = true,
                ForeGround = Color.MaterialDesignBody,
                FontSize = size,
                Text = text,
                XPos = (end.X - start.X) / 2 + start.X,
                YPos = (end.Y - start.Y) / 2 + start.Y
            });
            return items;
        }


        /// <summary>
        /// Draws an arrowhead with its tip at the local origin, a base at x = arrowHeadSize and a
        /// notch at 10/12 of that. Example: size 12 gives corners (12,5), (10,0) and (12,−5). The
        /// arrowhead is placed at the given point and turned by rotation + 180 degrees.
        /// </summary>
        public static PathViewModel Arrow(Point2D placementArrowHead, double rotation, double arrowHeadSize = 12)
        {
            PathViewModel result = new()
            {
                Geometry = string.Format("M 0 0 L {0} {1} L {2} 0 L {3} {4} L 0 0 Z", arrowHeadSize, 5.0 / 12 * arrowHeadSize, 10.0 / 12 * arrowHeadSize, arrowHeadSize, -5.0 / 12 * arrowHeadSize).Replace(",", "."),
                Fill = Color.MaterialDesignBody,
                XPos = placementArrowHead.X,
                YPos = placementArrowHead.Y,
                Rotation = rotation + 180
            };
            return result;

        }
    }
}
