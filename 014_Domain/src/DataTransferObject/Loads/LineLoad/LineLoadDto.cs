/*
 * Describes a load between two 3D points, Start and End, with separate StartValue and EndValue
 * numbers and a Direction. It is tied to its load case, its element and a cover by Guid.
 */
using Domain.DataModels;
using Domain.DataTransferObject.Enums;
using System;
using point3d = Common.Geometry.Point3D;
namespace Domain.DataTransferObject.Loads.LineLoad
{
    public class LineLoadDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCaseGuid { get; set; }
        public Guid AssignedToElementGuid { get; set; }
        public Guid CoverOriginatedGuid { get; set; }
        public LoadType LoadType { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public point3d Start { get; set; }
        public point3d End { get; set; }
        public point3d Direction { get; set; }
        public String Comment { get; set; }
    }
}
