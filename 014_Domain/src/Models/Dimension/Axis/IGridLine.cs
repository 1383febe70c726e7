using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Domain.Models.Dimension.Axis
{
    /// <summary>
    /// A grid line between two 2D points, with a number or letter id and a prefix.
    /// </summary>
    public interface IGridLine : IModel, IPlaneExtension, IDistance<Point2D>
    {
        /// <summary>
        /// Whether Id is shown as a number or a letter depends on IdIsLetter.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Type of identitfier: <see langword="false"/> = integer; <see langword="true"/> = letter<br/>
        /// <see cref="Id"/> character or number
        /// </summary>
        bool IdIsLetter { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        string Prefix { get;set; }
    
        Point2D StartPoint { get; set; }

        Point2D EndPoint { get; set; }

        /// <summary>
        /// Returns 3D vectors although the end points are 2D.
        /// </summary>
        Point3D GetDirection();

        Point3D GetNormalVector();

        Line3D GetLine();

        /// <summary>
        /// Combines the prefix with the id shown as a number or letter.
        /// </summary>
        string GetGridLineName();
    }
}
