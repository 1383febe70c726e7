/*
 * Models a concentrated load or moment of size Value acting at Placement along Direction. Its 2D
 * helpers express Direction in a frame given by a quaternion, and GetMomentAroundPoint returns the
 * moment vector about a point. Rotate, RotateToNewElementLocation, ScaleForce and SetForce change
 * this instance and return it, whereas GetForceInDirection works on a DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.ElementDefinition;
using Ninject;

namespace Domain.Models.Dimension.Loads.PointLoad
{
    public class PointLoad : PointLoadDto, IPointLoad, IDto<PointLoadDto>
    {
        public PointLoad() { }

        /// <summary>
        /// Placement and Direction take the dto's references, so in-place methods also move the
        /// dto's points.
        /// </summary>
        public PointLoad(PointLoadDto dto)
        {
            Guid = dto.Guid;
            LoadCaseGuid = dto.LoadCaseGuid;
            AssignedToElementGuid = dto.AssignedToElementGuid;
            CoverOriginatedGuid = dto.CoverOriginatedGuid;
            LoadType = dto.LoadType;
            Value = dto.Value;
            Placement = dto.Placement;
            Direction = dto.Direction;
            Comment = dto.Comment;
        }

        public bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids)
        {
            return loadCaseGuids.Contains(LoadCaseGuid);
        }

        /// <summary>
        /// Direction is expressed in the quaternion's frame, scaled by Value and rounded to
        /// loadDecimals, which defaults to 3.
        /// </summary>
        public Point2D GetRotatedLoad2D(Quaternion quaternion, int loadDecimals = 3)
        {
            return Direction.DeepCopy().TransformToPoint2D(quaternion).Scale(Value).Round(loadDecimals);
        }

        /// <summary>
        /// In the plane object reference plane, the angle to turn the element around the plane, becomes zero (0) load in the strong axe of that element.
        /// </summary>
        public double Get2DRotationAngle(Quaternion plane)
        {
            // Both components are negated before Atan2, so the angle in radians is that of the
            // vector opposite the load, read from the load rounded to 6 decimals.
            var load2D = GetRotatedLoad2D(plane, 6);
            return Math.Atan2(-load2D.Y, -load2D.X);
        }

        /// <summary>
        /// Gets the moment load in the local axis of the element.
        /// </summary>
        /// <param name="quaternion">Inverse is taken in this method.</param>
        public double GetRotatedMomentLoad(Quaternion quaternion)
        {
            // The quaternion is inverted on a copy so the caller's instance keeps its value; only
            // the local Z component contributes.
            return this.Value * Direction.DeepCopy().TransformPoint(quaternion.DeepCopy().Inverse()).Z;
        }

        public Point3D GetResultantVector()
        {
            return Direction.DeepCopy().Scale(Value);
        }

        /// <summary>
        /// Works on a copy and multiplies Value by the dot product of the two directions, so a
        /// direction vector that is not a unit vector also scales the value by its length.
        /// </summary>
        public IPointLoad GetForceInDirection(Point3D direction)
        {
            var newLoad = DeepCopy();
            var dotProduct = Direction.DotProduct(direction);
            newLoad.Direction = direction.DeepCopy();
            newLoad.Value *= dotProduct;
            return newLoad;
        }

        /// <summary>
        /// Moves Placement out of the old frame and into the new one: subtract, undo the old
        /// rotation, apply the new rotation, add. Direction is only rotated.
        /// </summary>
        public IPointLoad RotateToNewElementLocation(Point3D previouslyLocation, Quaternion previouslyRotation, Point3D newLocation,
            Quaternion newRotation)
        {
            var inversedPreviously = previouslyRotation.DeepCopy().Inverse();
            
            this.Placement.Subtract(previouslyLocation).Rotate(inversedPreviously).Rotate(newRotation).Add(newLocation);
            this.Direction.Rotate(inversedPreviously).Rotate(newRotation);
            return this;
        }

        public IPointLoad ScaleForce(double scale)
        {
            Value *= scale;
            return this;
        }

        /// <summary>
        /// Value becomes the vector's length and is never negative afterwards; any sign is carried
        /// by Direction.
        /// </summary>
        public IPointLoad SetForce(Point3D force)
        {
            this.Value = force.GetLength();
            this.Direction = force.DeepCopy().ConvertToUnitVector();
            return this;
        }

        public IPointLoad DeepCopy()
        {
            return new PointLoad()
            {
                Guid = Guid,
                LoadCaseGuid = LoadCaseGuid,
                AssignedToElementGuid = AssignedToElementGuid,
                CoverOriginatedGuid = CoverOriginatedGuid,
                LoadType = LoadType,
                Value = Value,
                Placement = Placement.DeepCopy(),
                Direction = Direction.DeepCopy(),
                Comment = Comment
            };
        }

        /// <summary>
        /// MemberwiseClone shares Placement and Direction with the clone.
        /// </summary>
        public IPointLoad ShallowCopy()
        {
            return (IPointLoad)this.MemberwiseClone();
        }
        /// <summary>
        /// Returns this same object, not a copy.
        /// </summary>
        public PointLoadDto ConvertToDto()
        {
            return this;
        }

        public string GetStringTable(IEnumerable<IPointLoad> elements)
        {
            var table = new TableStringBuilder<IPointLoad>();
            table.AddColumn("Guid", (pointLoad) => pointLoad.Guid.ToString());
            table.AddColumn("Assigned to", (pointLoad) => pointLoad.AssignedToElementGuid.ToString());
            table.AddColumn("Cover originate", (pointLoad) => pointLoad.CoverOriginatedGuid.ToString());
            table.AddColumn("Placement", (pointLoad) => pointLoad.Placement.GetStringMessage());
            table.AddColumn("Type", (pointLoad) => pointLoad.LoadType.ToString());
            table.AddColumn("value", (pointLoad) => pointLoad.Value.ToString(CultureInfo.CurrentCulture));
            table.AddColumn("Direction", (pointLoad) => pointLoad.Direction.GetStringMessage());
            return table.CreateString(elements.ToList());
        }

        public bool IsOnPlane(Plane plane)
        {
            return IsOnPlane(plane, 6);
        }

        /// <summary>
        /// A null plane gives false.
        /// </summary>
        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            return plane?.IsPointOnPlane(Placement, decimalTolerance) ?? false;
        }

        /// <summary>
        /// A point load's box collapses to its Placement.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(Placement, Placement);
        }

        /// <summary>
        /// A moment load returns Direction scaled by Value. A force returns r × F, with r running
        /// from momentAround to Placement.
        /// </summary>
        public Point3D GetMomentAroundPoint(Point3D momentAround)
        {
            if (LoadType == LoadType.Moment)
            {
                return Direction.DeepCopy().Scale(Value);
            }

            return new Point3D(momentAround, Placement).CrossProduct(GetResultantVector());
        }

        /// <summary>
        /// A point load carries a single value, so each of these four methods returns Value
        /// unchanged.
        /// </summary>
        public double GetMaximum()
        {
            return Value;
        }

        public double GetMinimum()
        {
            return Value;
        }

        public double GetAbsoluteMinimum()
        {
            return Value;
        }

        public double GetAbsoluteMaximum()
        {
            return Value;
        }

        public IPointLoad Rotate(Quaternion quaternion)
        {
            Placement.Rotate(quaternion);
            Direction.Rotate(quaternion);
            return this;
        }

        /// <summary>
        /// Unlike the line load, this comparison includes Comment, and it uses the points' default
        /// Equals rather than a 6-decimal one.
        /// </summary>
        public bool Equals(IPointLoad other)
        {
            if (other == null)
            {
                return false;
            }

            if (Guid != other.Guid)
            {
                return false;
            }

            if (LoadCaseGuid != other.LoadCaseGuid)
            {
                return false;
            }

            if (AssignedToElementGuid != other.AssignedToElementGuid)
            {
                return false;
            }

            if (CoverOriginatedGuid != other.CoverOriginatedGuid)
            {
                return false;
            }

            if (LoadType != other.LoadType)
            {
                return false;
            }

            if (Math.Abs(Value - other.Value) > Math.Pow(10, -6))
            {
                return false;
            }

            if (!Placement.Equals(other.Placement))
            {
                return false;
            }

            if (!string.Equals(Comment, other.Comment))
            {
                return false;
            }

            if (!Direction.Equals(other.Direction))
            {
                return false;
            }

            return true;
        }

        public bool AnyLoad()
        {
            return AnyLoad(6);
        }

        /// <summary>
        /// True when the magnitude is strictly above 10^-decimals, for example above 1e-6 for the
        /// default of 6.
        /// </summary>
        public bool AnyLoad(int decimals)
        {
            return Math.Abs(Value) > Math.Pow(10, -decimals);
        }
    }
}
