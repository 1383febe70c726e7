/*
 * PointConnection is a domain model that inherits its data from PointConnectionDto and adds
 * copying, equality and a bounding box on top of it. It is built either empty or from a DTO, and
 * ConvertToDto hands back the same object. Equals compares every stored field. DeepCopy builds new
 * lists, so a copy still compares equal but no longer shares its collections with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.PointConnections;

namespace Domain.Models.Dimension.PointConnections
{
    public class PointConnection : PointConnectionDto, IPointConnection, IModel,
        //      Interfaces
        IBox3DExtension, ICloneable<IPointConnection>, IEquatable<IPointConnection>,
        IDto<PointConnectionDto>
    {
        public PointConnection()
        {
        }

        /// <summary>
        /// Assigns the DTO's Points and ElementReferences references directly, so this model and
        /// the DTO share those collections until one of them is replaced.
        /// </summary>
        public PointConnection(PointConnectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Points = dto.Points;
            Quaternion = dto.Quaternion;
            PointConnectionType = dto.PointConnectionType;
            ElementReferences = dto.ElementReferences;
        }

        public PointConnectionDto ConvertToDto()
        {
            // Returns this same instance, not a copy, so later edits to the model show in the
            // returned DTO.
            return this;
        }

        #region IBox3DExtension 

        public BoundingBox3D GetBoundingBox3D()
        {
            // The box is built from Points alone.
            return new BoundingBox3D(Points);
        }

        #endregion

        #region Object

        public bool Equals(IPointConnection other)
        {
            if(other is null) return false;

            if (Guid != other.Guid) return false;
            if (!String.Equals(Name, other.Name)) return false;
            if (!Quaternion.Equals(other.Quaternion)) return false;
            if (PointConnectionType != other.PointConnectionType) return false;
            // Compares the collections element by element, so a deep copy compares equal.
            if (!ElementReferences.SequenceEqual(other.ElementReferences)) return false;
            // Points order matters, so the same points in a different order compare unequal.
            if (!Points.SequenceEqual(other.Points)) return false;

            return true;
        }

        #endregion

        #region  ICloneable

        public IPointConnection DeepCopy()
        {
            // Guid is kept, so the copy keeps the source's identity.
            return new PointConnection
            {
                Guid = Guid,
                Name = Name,
                Points = Points.DeepCopy().ToList(),
                Quaternion = Quaternion.DeepCopy(),
                PointConnectionType = this.PointConnectionType,
                ElementReferences = new List<Guid>(ElementReferences),
            };
        }

        public IPointConnection ShallowCopy()
        {
            return (IPointConnection)MemberwiseClone();
        }
        #endregion
    }
}
