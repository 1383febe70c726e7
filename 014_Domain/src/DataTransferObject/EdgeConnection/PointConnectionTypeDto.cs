/*
 * Describes a point connection type with the same shape as EdgeConnectionDto minus the friction
 * coefficient: a name, a detach setting, stiffnesses and plastic limits.
 */
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.DataTransferObject.EdgeConnection
{
    public class PointConnectionTypeDto
    {
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public DetachEnum Detach { get; set; }
        public StiffnessesDto Stiffnesses { get; set; }
        public PlasticLimitsDto PlasticLimits { get; set; }
    }
}
