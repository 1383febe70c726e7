/*
 * Describes a named connection type that holds stiffnesses and plastic limits. It offers a
 * property comparison separate from IEquatable equality, a lookup over other types that returns a
 * Guid, and a merge that yields plastic limits.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Stiffness;
using Common.InversionOfControl;
using Common.FileManagement;

namespace Domain.Models.Dimension.PointConnections
{
    public interface IPointConnectionType : IModel,
        ICloneable<IPointConnectionType>, IEquatable<IPointConnectionType>
    {
        string Name { get; set; }
        IStiffnesses Stiffnesses { get; set; }
        IPlasticLimits PlasticLimits { get; set; }

        bool EqualProperties(IPointConnectionType other);
        Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IPointConnectionType> otherEdgeConnections);
        IPlasticLimits MergeStiffnessPlasticLimit();
    }
}
