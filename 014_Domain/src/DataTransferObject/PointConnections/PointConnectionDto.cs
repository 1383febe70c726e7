using System;
using System.Collections.Generic;
using Common.Geometry;

namespace Domain.DataTransferObject.PointConnections
{
    /// <summary>
    /// A connection at one or more points between the referenced elements.
    /// </summary>
    public class PointConnectionDto
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public List<Point3D> Points { get; set; }
        public Quaternion Quaternion { get; set; }
        public Guid PointConnectionType { get; set; }
        public List<Guid> ElementReferences { get; set; }
    }
}
