/*
 * Describes how an edge is connected: its name, friction coefficient, detach mode, stiffnesses and
 * plastic limits. It also handles DTO conversion, copying and comparison. Two levels of equality
 * exist. EqualProperties compares only the mechanical values and ignores Name and Guid, while
 * Equals needs all of them. GetEqualEdgeConnectionWithGuid uses the looser check to find an
 * existing connection that can be reused.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.EdgeConnection
{
    public class EdgeConnection : IEdgeConnection, IDto<Domain.DataTransferObject.EdgeConnection.EdgeConnectionDto>
    {
        public Guid Guid { get; set; } = Guid.NewGuid();

        public IStiffnesses Stiffnesses { get; set; } = new Stiffnesses();

        public IPlasticLimits PlasticLimits { get; set; } = new PlasticLimits();

        public EdgeConnection()
        {
        }

        /// <summary>
        /// Only the stiffnesses come from the preset; the plastic limits keep their defaults.
        /// </summary>
        public EdgeConnection(StiffnessPredefined stiffnessPredefined)
        {
            Stiffnesses = new Stiffnesses(stiffnessPredefined);
        }

        public EdgeConnection(Domain.DataTransferObject.EdgeConnection.EdgeConnectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            FrictionCoefficient = dto.FrictionCoefficient;
            Detach = dto.Detach;
            Stiffnesses = new Stiffnesses(dto.Stiffnesses);
            PlasticLimits = new PlasticLimits(dto.PlasticLimits);
        }

        public string Name { get; set; }
        public double FrictionCoefficient { get; set; }

        public DetachEnum Detach { get; set; }

        /// <summary>
        /// The copy keeps the same Guid, so Equals still treats it as the same connection.
        /// </summary>
        public IEdgeConnection DeepCopy()
        {
            return new EdgeConnection
            {
                Guid = Guid,
                Name = Name,
                FrictionCoefficient = FrictionCoefficient,
                Detach = Detach,
                Stiffnesses = Stiffnesses.DeepCopy(),
                PlasticLimits = PlasticLimits.DeepCopy()
            };
        }

        public IEdgeConnection ShallowCopy()
        {
            // The clone shares the Stiffnesses and PlasticLimits objects with this instance, so
            // changing them through either one affects both.
            return (IEdgeConnection)MemberwiseClone();
        }

        public Domain.DataTransferObject.EdgeConnection.EdgeConnectionDto ConvertToDto()
        {
            return new DataTransferObject.EdgeConnection.EdgeConnectionDto
            {
                Guid = Guid,
                Name = Name,
                FrictionCoefficient = FrictionCoefficient,
                Detach = Detach,
                Stiffnesses = ((Stiffnesses)Stiffnesses).ConvertToDto(),
                PlasticLimits = ((PlasticLimits)PlasticLimits).ConvertToDto()
            };
        }


        /// <summary>
        /// Friction is compared within 0.001. Stiffnesses and limits rely on their own Equals
        /// overrides. A null argument gives false.
        /// </summary>
        public bool EqualProperties(IEdgeConnection other)
        {
            if (other == null)
                return false;
            if (Detach != other.Detach)
                return false;
            if (Math.Abs(FrictionCoefficient - other.FrictionCoefficient) > 0.001)
                return false;
            if (!Stiffnesses.Equals(other.Stiffnesses))
                return false;
            if (!PlasticLimits.Equals(other.PlasticLimits))
                return false;
            return true;
        }

        public bool Equals(IEdgeConnection other)
        {
            if (other == null)
                return false;
            if (!string.Equals(Name, other.Name))
                return false;
            if (Guid != other.Guid)
                return false;
            return EqualProperties(other);
        }

        /// <summary>
        /// Returns the Guid of the first connection with equal properties, or Guid.Empty if none
        /// matches or the sequence is empty. If this instance is in the sequence, it can match
        /// itself.
        /// </summary>
        public Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IEdgeConnection> otherEdgeConnections)
        {
            foreach (var other in otherEdgeConnections)
                if (EqualProperties(other))
                    return other.Guid;
            return Guid.Empty;
        }

        public IPlasticLimits MergeStiffnessPlasticLimit()
        {
            return PlasticLimits.GetLimit(Stiffnesses);
        }
    }
}
