/*
 * Describes a single load of one Value at a 3D placement along a Direction, linked by Guid like a
 * line load. It matches LineLoadDto except that it has one point and one value.
 */
using Domain.DataModels;
using Domain.DataTransferObject.Enums;
using System;
using point3d = Common.Geometry.Point3D;

namespace Domain.DataTransferObject.Loads.PointLoad
{
    public class PointLoadDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCaseGuid { get; set; }
        public Guid AssignedToElementGuid { get; set; }
        public Guid CoverOriginatedGuid { get; set; }
        public LoadType LoadType { get; set; }
        public double Value { get; set; }
        public point3d Placement { get; set; }
        public point3d Direction { get; set; }
        public String Comment { get; set; }
    }
}
