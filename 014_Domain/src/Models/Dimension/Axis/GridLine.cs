/*
 * Models a grid line as the segment from StartPoint to EndPoint. From that segment it derives a
 * display name, a direction, a horizontal normal and a vertical plane through the line. The DTO
 * state is inherited, so ConvertToDto hands back this same object.
 */
using Common.Geometry;
using Domain.DataTransferObject.Axis;
using System;

namespace Domain.Models.Dimension.Axis
{
    public class GridLine : GridLineDto, IGridLine, IDto<GridLineDto>
    {
        public GridLine() { }

        public GridLine(GridLineDto dto)
        {
            Guid = dto.Guid;
            Id = dto.Id;
            IdIsLetter = dto.IdIsLetter;
            Prefix = dto.Prefix;
            StartPoint = dto.StartPoint;
            EndPoint = dto.EndPoint;
        }

        /// <summary>
        /// Builds names such as "B.3", or "B.C" when IdIsLetter is set; a null or empty Prefix adds
        /// no dot.
        /// </summary>
        public string GetGridLineName()
        {
            var prefix = string.IsNullOrEmpty(Prefix) ? "" : Prefix + ".";
            if (IdIsLetter)
            {
                return prefix + IdToLetters(Id);
            }

            return prefix + Id;
        }

        public Point3D GetDirection()
        {
            // The subtraction is applied to a deep copy, so EndPoint itself is not the receiver.
            return new Point3D(EndPoint.DeepCopy().Subtract(StartPoint));
        }

        public Point3D GetNormalVector()
        {
            // Crossing with the Z axis gives a horizontal normal; direction (1,0,0) yields
            // (0,-1,0) before scaling to unit length.
            return GetDirection().CrossProduct(new Point3D(0, 0, 1)).ConvertToUnitVector();
        }

        public Plane GetPlane()
        {
            return Plane.NewPlane().PointOnPlane(new Point3D(StartPoint)).NormalVector(GetNormalVector().DeepCopy());
        }

        public Line3D GetLine()
        {
            return Line3D.NewLine().StartPoint(new Point3D(StartPoint)).Direction(GetDirection());
        }

        public GridLineDto ConvertToDto()
        {
            return this;
        }

        public double DistanceToPoint(Point2D point)
        {
            return Line2D.NewLine().StartPoint(StartPoint).EndPoint(EndPoint).DistanceToPoint(point);
        }

        /// <summary>
        /// Bijective base 26: 1 gives "A", 26 gives "Z" and 27 gives "AA" (26 maps to 'A', then 1
        /// maps to 'A'); zero or negative ids give an empty string.
        /// </summary>
        private static string IdToLetters(int id)
        {
            var name = string.Empty;
            while (--id >= 0)
            {
                name = (char)('A' + id % 26) + name;
                id /= 26;
            }

            return name;
        }
    }
}
