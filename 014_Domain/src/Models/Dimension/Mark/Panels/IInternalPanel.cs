/*
 * Pairs a geometry with a Guid identifier and can clone itself; panel marks hold a sequence of
 * these.
 */
using System;
using Domain.Models.Dimension.GeometryParts;
using Common.FileManagement;

namespace Domain.Models.Dimension.Mark.Panels
{
    public interface IInternalPanel : ICloneable<IInternalPanel>
    {
        Guid Guid { get; set; }
        IGeometry Geometry { get; set; }
    }
}
