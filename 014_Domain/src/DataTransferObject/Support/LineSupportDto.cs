using System;
using Common.Geometry;

namespace Domain.DataTransferObject.Support
{
    /// <summary>
    /// A support along a line; EdgeType refers to the connection that gives its stiffness.
    /// </summary>
    public class LineSupportDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Point3D Start { get; set; }
        public Point3D End { get; set; }
        public Quaternion Rotation { get; set; }
        public Guid EdgeType { get; set; }
    }
}
