/*
 * Plain data holder for a surface support, grouping its geometry, detach setting, stiffnesses and
 * plastic limits. Each new instance gets a fresh Guid, and the class has no logic of its own.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.Support
{
    public class SurfaceSupport
    {
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();
        public string Name { get; set; }
        public Geometry Geometry { get; set; }
        public DetachEnum Detach { get; set; }
        public IStiffnesses Stiffnesses { get; set; }
        public IPlasticLimits PlasticLimits { get; set; }
    }
}
