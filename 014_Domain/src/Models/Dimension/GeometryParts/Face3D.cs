/*
 * Holds a planar face as a 2D outer contour with holes, plus a local frame of an origin and two
 * axes that lifts them into 3D line segments. The lifted segments go to a projection service,
 * which yields isometric or perspective copies of the face that keep the source's frame and
 * material id. OrderFaces sorts faces by their range of distances from a plane set by the view
 * direction, with IsFaceInFrontOfOtherFace as the pairwise test.
 */
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Services.Print.ProjectViewOn2DPlane;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.GeometryParts
{
    public class Face3D : Geometry
    {
        private readonly Point3D origin;
        private readonly Point3D xAxis;
        private readonly Point3D yAxis;
        /// <summary>
        /// The constructor does not set the material id, so callers assign it; both projection
        /// methods copy it to the faces they build.
        /// </summary>
        public Guid MaterialGuid;

        private readonly Projection3DTo2DService projection3DTo2DService = new Projection3DTo2DService();

        public Face3D(IGeometry geometry, Point3D origin, Point3D xAxis, Point3D yAxis)
        {
            this.origin = origin;
            this.xAxis = xAxis;
            this.yAxis = yAxis;
            OuterGeometry = geometry.OuterGeometry;
            Holes = geometry.Holes;
        }

        public IEnumerable<LineSegment3D> GetOuterGeometry3D()
        {
            return OuterGeometry.ConvertTo3DLineSegments(origin, xAxis, yAxis);
        }

        public IEnumerable<IEnumerable<LineSegment3D>> GetHoleGeometries3D()
        {
            return Holes.Select(x => x.ConvertTo3DLineSegments(origin, xAxis, yAxis));
        }

        public Face3D ConvertToIsometricFace(Point3D viewOffset)
        {
            IContour outerContour = projection3DTo2DService.CreateIsometricViewLines(viewOffset, GetOuterGeometry3D());
            // If the outer contour projects to null, the whole face is null, so callers must
            // handle a null result.
            if (outerContour == null)
            {
                return null;
            }

            // Holes are projected in their stored order and kept exactly as the service returns
            // them.
            List<IContour> holes = GetHoleGeometries3D().Select(x => projection3DTo2DService.CreateIsometricViewLines(viewOffset, x)).ToList();

            var geometry = new Geometry()
            {
                OuterGeometry = outerContour,
                Holes = holes
            };
            // The new face reuses this face's origin and axes with the projected contours.
            var result = new Face3D(geometry, origin, xAxis, yAxis);
            result.MaterialGuid = MaterialGuid;
            return result;
        }

        public Face3D ConvertToPerspectiveFace(Point3D viewPoint, Point3D viewDirection)
        {
            IContour outerContour = projection3DTo2DService.CreatePerspectiveViewLines(viewPoint, viewDirection, GetOuterGeometry3D());
            if (outerContour == null)
            {
                return null;
            }

            List<IContour> holes = GetHoleGeometries3D().Select(x => projection3DTo2DService.CreatePerspectiveViewLines(viewPoint, viewDirection, x)).ToList();

            var geometry = new Geometry()
            {
                OuterGeometry = outerContour,
                Holes = holes
            };
            var result = new Face3D(geometry, origin, xAxis, yAxis);
            result.MaterialGuid = MaterialGuid;
            return result;
        }

        public Point3D GetNormalVector()
        {
            // Cross product of the two in-plane axes; its sign follows the x-then-y order.
            return xAxis.DeepCopy().CrossProduct(yAxis);
        }

        /// <summary>
        /// Insertion-style ordering: the first face seeds the result and is removed from the passed
        /// list, so the caller's list changes and an empty list throws in First(). Each later face
        /// goes before the first ordered face it is not in front of, or at the end if it is in
        /// front of all.
        /// </summary>
        public IEnumerable<Face3D> OrderFaces(List<Face3D> faces, Point3D viewDirection)
        {
            var orderedFaces = new List<Face3D> { faces.First() };
            faces.RemoveAt(0);
            foreach (Face3D face in faces)
            {
                int index = -1;
                for (int i = 0; i < orderedFaces.Count; i++)
                {
                    if (!IsFaceInFrontOfOtherFace(face, orderedFaces[i], viewDirection))
                    {
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    orderedFaces.Insert(index, face);
                }
                else
                {
                    orderedFaces.Add(face);
                }
            }
            return orderedFaces;
        }

        private bool IsFaceInFrontOfOtherFace(Face3D face, Face3D otherFace, Point3D viewDirection)
        {
            IEnumerable<LineSegment3D> goem1 = face.GetOuterGeometry3D().Select(x =>
            {
                // Each outer edge is pulled in from both ends by 0.01 times its direction, and
                // only the shifted start points are sampled below.
                return LineSegment3D.NewLineSegment().Point1(x.Point1.DeepCopy().Add(x.GetDirection().Scale(0.01))).Point2(x.Point2.DeepCopy().Subtract(x.GetDirection().Scale(0.01)));
            });
            IEnumerable<LineSegment3D> goem2 = otherFace.GetOuterGeometry3D().Select(x =>
            {
                return LineSegment3D.NewLineSegment().Point1(x.Point1.DeepCopy().Add(x.GetDirection().Scale(0.01))).Point2(x.Point2.DeepCopy().Subtract(x.GetDirection().Scale(0.01)));
            });

            List<Point3D> points1 = goem1.Select(x => x.Point1).ToList();
            List<Point3D> points2 = goem2.Select(x => x.Point1).ToList();

            // The reference plane passes through the point opposite the view direction and has the
            // view direction as its normal; depth is measured as distance to it.
            var viewPlane = Plane.NewPlane().PointOnPlane(viewDirection.DeepCopy().Scale(-1)).NormalVector(viewDirection.DeepCopy());

            List<double> facePoints1Distance = points1.Select(x => x.DistanceToPlane(viewPlane)).ToList();
            List<double> facePoints2Distance = points2.Select(x => x.DistanceToPlane(viewPlane)).ToList();

            double maxPoints1Distance = facePoints1Distance.Max();
            double maxPoints2Distance = facePoints2Distance.Max();
            double minPoints1Distance = facePoints1Distance.Min();
            double minPoints2Distance = facePoints2Distance.Min();

            // True when this face's distance range lies nearer. For example, ranges [1,3] against
            // [2,4] pass, but [1,5] against [2,4] fail because the ranges nest; equal ends are
            // compared with exact Equals.
            if (minPoints1Distance < minPoints2Distance && maxPoints1Distance < maxPoints2Distance)
            {
                return true;
            }
            if (maxPoints1Distance.Equals(maxPoints2Distance) && minPoints1Distance < minPoints2Distance)
            {
                return true;
            }
            if (minPoints1Distance.Equals(minPoints2Distance) && maxPoints1Distance < maxPoints2Distance)
            {
                return true;
            }

            return false;
        }
    }
}
