/*
 * Describes a load over a GeometryDto shape, positioned by a placement point and a quaternion,
 * with a Direction and a local intensity plane. Unlike line and point loads, it has no
 * CoverOriginatedGuid and no scalar value field.
 */
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using System;
using point3d = Common.Geometry.Point3D;

using Plane = Common.Geometry.Plane;
using Quaternion = Common.Geometry.Quaternion;

namespace Domain.DataTransferObject.Loads.SurfaceLoad
{
    public class SurfaceLoadDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCaseGuid { get; set; }
        public Guid AssignedToElementGuid { get; set; }
        public LoadType LoadType { get; set; }
        public GeometryDto Geometry { get; set; }
        public point3d Direction { get; set; }
        public point3d Placement { get; set; }
        public Quaternion Quaternion { get; set; }
        public Plane LocalLoadIntensityPlane { get; set; }
        public String Comment { get; set; }
    }
}
