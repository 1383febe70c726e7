/*
 * Declares a named edge connection with a friction coefficient, a detach setting, stiffnesses and
 * plastic limits, together with cloning and IEquatable.
 */
using System;
using System.Collections.Generic;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.EdgeConnection
{
    public interface IEdgeConnection : IModel, ICloneable<IEdgeConnection>, IEquatable<IEdgeConnection>
    {
        string Name { get; set; }
        double FrictionCoefficient { get; set; }
        DetachEnum Detach { get; set; }
        IStiffnesses Stiffnesses { get; set; }
        IPlasticLimits PlasticLimits { get; set; }

        /// <summary>
        /// EqualProperties sits beside IEquatable as a separate comparison.
        /// GetEqualEdgeConnectionWithGuid searches a sequence of connections and returns a Guid.
        /// </summary>
        bool EqualProperties(IEdgeConnection other);
        Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IEdgeConnection> otherEdgeConnections);

        /// <summary>
        /// Returns a new IPlasticLimits value rather than changing PlasticLimits.
        /// </summary>
        IPlasticLimits MergeStiffnessPlasticLimit();
    }
}
