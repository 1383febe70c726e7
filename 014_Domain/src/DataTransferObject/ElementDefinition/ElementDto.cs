/*
 * Places one element in the model. It refers to its mark and storey only by Guid, and positions
 * itself with a 3D placement point and a quaternion, plus two flags.
 */
using Point3d = Common.Geometry.Point3D;
using Quaternion = Common.Geometry.Quaternion;
using System;
using Common.DataModels;

namespace Domain.DataTransferObject.ElementDefinition
{
    public class ElementDto
    {
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public Guid MarkGuid { get; set; }
        public Guid Storey { get; set; }
        public Boolean IsStabilizingElement { get; set; }
        public Boolean IsElementPrinted { get; set; }
        public Point3d Placement { get; set; }
        public Quaternion Quaternion { get; set; }
    }
}
