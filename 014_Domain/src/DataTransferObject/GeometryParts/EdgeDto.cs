/*
 * Describes one edge: its EdgeType, its 2D points, and a radius with start and end angles. It also
 * has flags for whether each end is joined, a connection type Guid and a MovingLocal flag.
 */
using Domain.DataModels;
using Domain.DataTransferObject.Enums;
using System;
using System.Collections.Generic;
using Point2D = Common.Geometry.Point2D;

namespace Domain.DataTransferObject.GeometryParts
{
    public class EdgeDto
    {
        public Guid FEMGuid { get; set; }
        public EdgeType EdgeType { get; set; }
        public List<Point2D> Points { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public bool IsStartPointJoined { get; set; }
        public bool IsEndPointJoined { get; set; }
        public Guid EdgeConnectionType { get; set; }
        public Boolean MovingLocal { get; set; }
    }
}
