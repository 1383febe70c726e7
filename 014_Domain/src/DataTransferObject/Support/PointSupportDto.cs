using System;
using Common.Geometry;

namespace Domain.DataTransferObject.Support
{
    /// <summary>
    /// A support at a point; EdgeType refers to the connection that gives its stiffness.
    /// </summary>
    public class PointSupportDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Point3D Position { get; set; }
        public Quaternion Rotation { get; set; }
        public Guid EdgeType { get; set; }
    }
}
