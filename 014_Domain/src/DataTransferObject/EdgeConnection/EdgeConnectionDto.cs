/*
 * Describes an edge connection type by name, with a friction coefficient, a detach setting,
 * stiffnesses and plastic limits. It differs from PointConnectionTypeDto only in the friction
 * field.
 */
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using System;

namespace Domain.DataTransferObject.EdgeConnection
{
    public class EdgeConnectionDto
    {
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public double FrictionCoefficient { get; set; }
        public DetachEnum Detach { get; set; }
        public StiffnessesDto Stiffnesses { get; set; }
        public PlasticLimitsDto PlasticLimits { get; set; }
    }
}
