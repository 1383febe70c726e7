using System;
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells
{
    /// <summary>
    /// Shared geometry steps for any surface: placement, local axes, one outer contour and then
    /// holes, each a Contour in list order.
    /// </summary>
    public abstract class SurfaceBuilder<T> : ILocalXBuilder<ILocalYBuilder<IOuterGeometry<T>>>, ILocalYBuilder<IOuterGeometry<T>>, IOuterGeometry<T>, IHoleBuilder<T>
    {
        /// <summary>
        /// The first contour is taken as the outer boundary and every later one as a hole by
        /// StaticalMoment and Area.
        /// </summary>
        private readonly IList<Contour> contours = new List<Contour>();
        protected Point3D Placement;
        protected Point3D LocalX;
        protected Point3D LocalY;
        private Quaternion quaternion;

        #region Geometry

        /// <summary>
        /// Sets the local coordinate system placement for the surface
        /// </summary>
        /// <param name="x">The placement global X coordinate</param>
        /// <param name="y">The placement global Y coordinate</param>
        /// <param name="z">The placement global Z coordinate</param>
        public ILocalXBuilder<ILocalYBuilder<IOuterGeometry<T>>> SetPlacement(double x, double y, double z)
        {
            this.Placement = new Point3D(x, y, z);
            return this;
        }

        /// <summary>
        /// Sets the local coordinate system local X direction
        /// </summary>
        /// <param name="x">The local X component to the global X</param>
        /// <param name="y">The local X component to the global Y</param>
        /// <param name="z">The local X component to the global Z</param>
        public ILocalYBuilder<IOuterGeometry<T>> SetLocalX(double x, double y, double z)
        {
            // LocalX must be set before SetLocalY, because the quaternion is built from both axes
            // there.
            this.LocalX = new Point3D(x, y, z).ConvertToUnitVector();
            return this;
        }

        /// <summary>
        /// Sets the local coordinate system local Y direction
        /// </summary>
        /// <param name="x">The local Y component to the global X</param>
        /// <param name="y">The local Y component to the global Y</param>
        /// <param name="z">The local Y component to the global Z</param>
        public IOuterGeometry<T> SetLocalY(double x, double y, double z)
        {
            this.LocalY = new Point3D(x, y, z).ConvertToUnitVector();
            // The rotation is fixed here; GetContours and CenterOfGravity rely on SetLocalY having
            // run.
            quaternion = new Matrix3X3(LocalX, LocalY).ConvertTransformationMatrixToQuaternion();
            return this;
        }

        /// <summary>
        /// Starts the OuterGeometry process
        /// </summary>
        public IContourBuilder<IHoleBuilder<T>> OuterGeometry()
        {
            Contour contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<T>>(this, contour);
        }

        /// <summary>
        /// Add Hole to the surface
        /// </summary>
        public IContourBuilder<IHoleBuilder<T>> AddHole()
        {
            Contour contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<T>>(this, contour);
        }

        /// <summary>
        /// Walks by index and steps back after each removal so the element that moved into slot i
        /// is checked too.
        /// </summary>
        internal void RemoveEmptyContours()
        {
            for (var i = 0; i < contours.Count; i++)
            {
                if (!contours[i].Edges.Any())
                {
                    contours.RemoveAt(i);
                    i--;
                }
            }
        }

        internal List<Contour_type> GetContours()
        {
            List<Contour_type> resContours = new List<Contour_type>();
            // Edges are given in local coordinates and converted to global ones through the
            // rotation and placement.
            EdgeConnectionConverter edgeConnectionConverter = new EdgeConnectionConverter(quaternion, Placement);

            // Contours with no edges are skipped here as well, so nothing empty reaches the
            // output.
            foreach (var contour in contours.Where(x => x.Edges.Any()))
            {
                Contour_type resContour = new Contour_type
                {
                    Edge = new List<Edge_type>()
                };
                resContours.Add(resContour);
                foreach (var edge in contour.Edges)
                {
                    resContour.Edge.Add(edgeConnectionConverter.Convert(edge));
                }
            }
            return resContours;
        }
        /// <summary>
        /// Centroid = moment / area, with X and Y swapped, then moved to global. For example, a
        /// moment of (20, 10) over an area of 10 gives (2, 1), which becomes (1, 2) before the
        /// transform.
        /// </summary>
        internal Point3D CenterOfGravity()
        {
            return StaticalMoment().Scale(1 / Area()).SwapXY().TransformLocalToGlobal(quaternion, Placement);
        }

        private Point2D StaticalMoment()
        {
            // Throws if there are no contours. Holes are subtracted from the outer contour using
            // absolute values, so the result does not depend on how each contour winds.
            var res = contours.First().StaticalMoment(false).Abs();
            foreach (var contour in contours.Skip(1))
            {
                res.Subtract(contour.StaticalMoment(true).Abs());
            }
            return res;
        }
        private double Area()
        {
            // Outer area minus the hole areas, for example 10 - 2 = 8; if the result is zero, the
            // centroid division gives non-finite values.
            var res = Math.Abs(contours.First().Area());
            foreach (var contour in contours.Skip(1))
            {
                res -= Math.Abs(contour.Area());
            }
            return res;
        }

        public abstract T BuildGeometry();
        #endregion Geometry
    }
}
