namespace Domain.DataTransferObject.Enums
{
    /// <summary>
    /// Represents the elements of an enumeration of edge type values.
    /// </summary>
    public enum EdgeType
    {
        /// <summary>
        /// Edge type is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Edge is linear.
        /// </summary>
        Line = 1,

        /// <summary>
        /// Edge is curved.
        /// Defined by minimum three points, where the second point is considered as a control point.
        /// </summary>
        Arc = 2,

        /// <summary>
        /// Edge is defined by an ellipse inscribed detached rectangle.
        /// </summary>
        Spline = 3,

        /// <summary>
        /// Edge is a sequence of finite points connected with straight <see cref="Line"/>:
        /// a chain of <see cref="Segment"/> and not <see cref="Spline"/>.
        /// </summary>
        Polyline = 4,

        /// <summary>
        /// Circle is defined by one centre point and one arbitrary point. From arbitrary point, the radius can be calculated, if needed.
        /// Region: anywhere in the coordinate system.
        /// </summary>
        Circle = 5 
    }
}
