/*
 * A point connection type groups a name, a Detach setting, Stiffnesses and PlasticLimits under a
 * Guid. It converts to and from PointConnectionTypeDto by wrapping or converting the nested
 * stiffness and limit objects. It can copy itself deeply or shallowly, and compares either by
 * properties alone or by name, Guid and properties. GetEqualEdgeConnectionWithGuid uses the
 * property-only comparison to find a matching existing type.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.EdgeConnection;
using Domain.DataTransferObject.Enums;
using Common.FileManagement;
using Domain.Models.Dimension.Stiffness;

namespace Domain.Models.Dimension.PointConnections {
    public class PointConnectionType : IPointConnectionType, IDto<PointConnectionTypeDto> {


        public PointConnectionType() {

        }

        public PointConnectionType(PointConnectionTypeDto dto) {


            Guid = dto.Guid;
            Name = dto.Name;
            Detach = dto.Detach;

            // The nested DTOs are wrapped in new model objects here, and ConvertToDto later casts
            // back to these same concrete types.
            Stiffnesses = new Stiffnesses(dto.Stiffnesses);
            PlasticLimits = new PlasticLimits(dto.PlasticLimits);

        }

        public Guid Guid { get; set; }
        public string Name { get; set; }
        public DetachEnum Detach { get; set; }

        public IStiffnesses Stiffnesses { get; set; }
        public IPlasticLimits PlasticLimits { get; set; }


  

        #region ICloneable


        /// <summary>
        /// Builds a new instance and asks the nested stiffness and limit objects for their own deep
        /// copies, so the result shares no nested objects with this one.
        /// </summary>
        public IPointConnectionType DeepCopy() {


            return new PointConnectionType

            {

                Guid = Guid,
                Name = Name,
                Detach = Detach,

                Stiffnesses = Stiffnesses.DeepCopy(),
                PlasticLimits = PlasticLimits.DeepCopy()
            };




        }



        public IPointConnectionType ShallowCopy() {

            // Shares the Stiffnesses and PlasticLimits objects with the original, so a change made
            // through the copy shows in both.
            return (PointConnectionType) MemberwiseClone();

        }
        #endregion

        #region IDTO
        /// <summary>
        /// Casts the nested members to the concrete Stiffnesses and PlasticLimits classes, so an
        /// instance holding another implementation of those interfaces throws InvalidCastException.
        /// </summary>
        public PointConnectionTypeDto ConvertToDto() {

            return new PointConnectionTypeDto {

                Guid = Guid,
                Name = Name,
                Detach = Detach,
                Stiffnesses = ((Stiffnesses) Stiffnesses).ConvertToDto(),
                PlasticLimits = ((PlasticLimits)PlasticLimits).ConvertToDto()
            };
        }
        #endregion

        /// <summary>
        /// Ignores Name, Guid and Detach, so two types with different identities but the same
        /// stiffness and limits count as equal.
        /// </summary>
        public bool EqualProperties(IPointConnectionType other) {

            if (other == null) return false;
           

            if (!Stiffnesses.Equals(other.Stiffnesses)) return false;

            if (!PlasticLimits.Equals(other.PlasticLimits)) return false;
            return true;

        }
        public bool Equals(IPointConnectionType other) {
            if (other == null) return false;
            // Name and Guid must both match before the property comparison runs.
            if (!string.Equals(Name, other.Name)) return false;

            if (Guid != other.Guid) return false;
            return EqualProperties(other);
        }

        /// <summary>
        /// Returns the Guid of the first candidate whose stiffness and limits match, or Guid.Empty
        /// when none does, including for an empty sequence.
        /// </summary>
        public Guid GetEqualEdgeConnectionWithGuid(IEnumerable<IPointConnectionType> otherEdgeConnections) {

            foreach (var otherEdgeConnection in otherEdgeConnections) {

                if (EqualProperties(otherEdgeConnection)) return otherEdgeConnection.Guid;

            }
            return Guid.Empty;
        }

        public IPlasticLimits MergeStiffnessPlasticLimit() => PlasticLimits.GetLimit(Stiffnesses);
    }
}
