/*
 * Finds the line supports that resist movement along a plane's normal. Supports on the plane are
 * fetched from the repository and kept when their local Y or Z axis is not perpendicular to the
 * normal and the edge connection's stiffness along that axis is not free.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.Support;
using Domain.UnitOfWork;


namespace WelveTia.Services.Supports
{
    public class LineSupportService
    {
        private readonly IUnitOfWork unitOfWork;

        public LineSupportService(IUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public IList<ILineSupport> GetAllWithStiffnessInNormalForceDirection(Plane plane)
        {
            return unitOfWork.LineSupportRepository.GetAllOnPlane(plane)
                             .Where(lineSupport => AnyStiffnessInNormalForceDirection(lineSupport,
                                                                                      plane.NormalVector3D))
                             .ToList();
        }

        public bool AnyStiffnessInNormalForceDirection(ILineSupport support, Point3D planeDirection)
        {
            // The support's edge type selects the edge connection whose local Y and Z stiffnesses
            // are tested.
            var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(support.EdgeType);

            // An axis perpendicular to the normal has no component along it, so its stiffness
            // cannot take normal force and is ignored.
            if (!support.GetYDirection().IsPerpendicular(planeDirection, 6)
                && !edgeConnection.Stiffnesses.MovingLocalY.IsFree())
            {
                return true;
            }

            if (!support.GetZDirection().IsPerpendicular(planeDirection, 6)
                && !edgeConnection.Stiffnesses.MovingLocalZ.IsFree())
            {
                return true;
            }

            return false;
        }
    }
}
