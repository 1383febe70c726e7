/*
 * Places an element in 3D space with a Placement point and a Quaternion orientation, and converts
 * points, boxes and segments between the element's local 2D system and global 3D. Element derives
 * from ElementDto itself, so ConvertToDto hands back this very object rather than a separate DTO.
 * DeepCopy duplicates the geometry, while ShallowCopy and the DTO constructor share it.
 */
using Common.Geometry;
using Domain.Models.Dimension.FEMResult;

namespace Domain.Models.Dimension.ElementDefinition
{
    public class Element : Domain.DataTransferObject.ElementDefinition.ElementDto, IElement, IDto<DataTransferObject.ElementDefinition.ElementDto>
    {
        public Element()
        {
            // The parameterless constructor makes an element printed by default; the DTO
            // constructor takes the flag from the DTO.
            IsElementPrinted = true;
        }

        public Element(DataTransferObject.ElementDefinition.ElementDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            MarkGuid = dto.MarkGuid;
            Storey = dto.Storey;
            IsStabilizingElement = dto.IsStabilizingElement;
            IsElementPrinted = dto.IsElementPrinted;
            Placement = dto.Placement;
            Quaternion = dto.Quaternion;
        }

        public Point3D GetShellCorner(Point3D offsetToShellCorner)
        {
            // Add is applied to a copy of Placement, after the offset has been turned into global
            // axes by the element's orientation.
            return Placement.DeepCopy().Add(offsetToShellCorner.TransformPoint(Quaternion));
        }

        public Point2D GetPlacement2D()
        {
            return Placement.TransformToPoint2D(Quaternion);
        }

        public Point2D TransformToOtherLocal2DSystem(Point2D point, IElement element)
        {
            // The point passes through global coordinates: first out of this element's system,
            // then into the other element's system.
            return point.TransformLocalToGlobal(Quaternion, Placement).TransformGlobalToLocal(
                element.Quaternion, element.Placement);
        }

        public Point3D Get3DLocation(Point2D point)
        {
            return point.TransformLocalToGlobal(Quaternion, Placement);
        }

        public BoundingBox3D Get3DLocation(BoundingBox2D box)
        {
            return box.TransformLocalToGlobal(Quaternion, Placement);
        }

        public LineSegment3D Get3DLocation(LineSegment2D lineSegment)
        {
            return lineSegment.TransformLocalToGlobal(Quaternion, Placement);
        }

        public Point2D Get2DLocation(Point3D point)
        {
            return point.TransformGlobalToLocal(Quaternion, Placement);
        }

        public Plane GetPlane()
        {
            // The plane passes through Placement, and the orientation's forward vector serves as
            // its normal.
            return Plane.NewPlane().PointOnPlane(Placement)
                .ForwardVectorAsNormalVector(Quaternion);
        }

        public IElement DeepCopy()
        {
            return new Element
            {
                Guid = Guid,
                Name = Name,
                MarkGuid = MarkGuid,
                Storey = Storey,
                IsElementPrinted = IsElementPrinted,
                IsStabilizingElement = IsStabilizingElement,
                Placement = Placement.DeepCopy(),
                Quaternion = Quaternion.DeepCopy()
            };
        }

        public IElement ShallowCopy()
        {
            return (IElement)MemberwiseClone();
        }

        public DataTransferObject.ElementDefinition.ElementDto ConvertToDto()
        {
            // Because this object is returned as-is, later changes to the element show up in the
            // returned DTO and the other way round.
            return this;
        }

        /// <summary>
        /// Changes this element and returns it rather than a copy; call DeepCopy first if the
        /// unrotated element is still needed.
        /// </summary>
        public IElement Rotate(Quaternion quaternion)
        {
            Placement.Rotate(quaternion);
            var leftVector = Quaternion.GetLeftVector().Rotate(quaternion);
            var upVector = Quaternion.GetUpVector().Rotate(quaternion);
            // The orientation is rebuilt from the rotated left and up vectors.
            Quaternion = Quaternion.NewQuaternion().LeftVector(leftVector).UpVector(upVector);
            return this;
        }
    }
}
