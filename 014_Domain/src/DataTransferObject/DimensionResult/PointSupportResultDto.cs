/*
 * Holds the result at one support under one load combination. Force and moment are each stored as
 * a Point3D triple rather than as a force type.
 */
using Common.DataModels;
using Common.Geometry;
using System;
using Point3D = Common.Geometry.Point3D;

namespace Domain.DataTransferObject.DimensionResult
{
    public class PointSupportResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid SupportGuid { get; set; }
        public Point3D Force { get; set; }
        public Point3D Moment { get; set; }
    }
}
