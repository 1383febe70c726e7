/*
 * Fills a caller-supplied surface load. The setter chain records guid, load case, direction, a
 * placement point, a rotation quaternion and intensity points, then hands out contour builders for
 * the outer boundary and for holes. Contours collect in a local list and become the schema region
 * only when BuildGeometry runs. That conversion uses the placement and quaternion captured
 * earlier, so BuildGeometry must follow the last contour. Build then returns to the root object.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fluent.StruXML.Loads.SurfaceLoad
{
    public class SurfaceLoadBuilder :
        ISurfaceLoad
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Surface_load_type surfaceLoad;
        /// <summary>
        /// Contours are kept in the order they were started: the first comes from OuterGeometry,
        /// any later ones from AddHole.
        /// </summary>
        private readonly IList<Contour> contours = new List<Contour>();
        /// <summary>
        /// Read only when AddContours builds the edge converter; neither value is written onto the
        /// surface load itself.
        /// </summary>
        private Quaternion quaternion;
        private Point3D placement;

        public SurfaceLoadBuilder(IFluentStruXML fluentStruXML, Surface_load_type surfaceLoad)
        {
            this.fluentStruXML = fluentStruXML;
            this.surfaceLoad = surfaceLoad;

            this.surfaceLoad.Action = Modification_type.Added;
            this.surfaceLoad.Last_change = DateTime.Now;
        }

        public ILoadCaseGuidBuilder<IDirectionBuilder<ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>>> SetGuid(Guid guid)
        {
            surfaceLoad.Guid = guid.ToString();
            return this;
        }

        public IDirectionBuilder<ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>>> LoadCase(Guid guid)
        {
            surfaceLoad.Load_case = guid.ToString();
            return this;
        }

        public ILocationBuilder<IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>>> Direction(double x, double y, double z)
        {
            surfaceLoad.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        public IQuaternionBuilder<ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>> Location(double x, double y, double z)
        {
            placement = new Point3D(x, y, z);
            return this;
        }

        public ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>> Quaternion(double w, double x, double y, double z)
        {
            quaternion = new Quaternion(w, x, y, z);
            return this;
        }

        public IOuterGeometry<ISurfaceLoadBuilder> SetIntensities(List<Point3D> points, List<double> values)
        {
            // Load is replaced, not appended to, so calling this again discards the earlier
            // intensities.
            surfaceLoad.Load = new List<Location_value>
            {
                new Location_value
                {
                    X = points[0].X,
                    Y = points[0].Y,
                    Z = points[0].Z,
                    Val = values[0],
                },
            };
            // With one point, only index 0 is read. With more, indices 1 and 2 are read as well,
            // so both lists then need at least three entries, and anything past the third is
            // ignored.
            if (points.Count > 1)
            {
                surfaceLoad.Load.Add(new Location_value
                {
                    X = points[1].X,
                    Y = points[1].Y,
                    Z = points[1].Z,
                    Val = values[1],
                });

                surfaceLoad.Load.Add(new Location_value
                {
                    X = points[2].X,
                    Y = points[2].Y,
                    Z = points[2].Z,
                    Val = values[2],
                });
            }

            return this;
        }

        public IContourBuilder<IHoleBuilder<ISurfaceLoadBuilder>> OuterGeometry()
        {
            var contour = new Contour();
            contours.Add(contour);
            // The contour builder gets this builder back as its continuation and fills the Contour
            // object already in the list, by reference.
            return new ContourBuilder<IHoleBuilder<ISurfaceLoadBuilder>>(this, contour);
        }

        public IContourBuilder<IHoleBuilder<ISurfaceLoadBuilder>> AddHole()
        {
            var contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<ISurfaceLoadBuilder>>(this, contour);
        }

        public ISurfaceLoadBuilder BuildGeometry()
        {
            // Empty contours are dropped before conversion; a later call rebuilds Region from
            // whatever contours remain.
            RemoveEmptyContours();
            AddContours();

            return this;
        }

        private void AddContours()
        {
            var contours = new List<Contour_type>();
            // A single converter handles every edge, so all edges are converted with the same
            // quaternion and placement.
            var edgeConnectionConverter = new EdgeConnectionConverter(quaternion, placement);
            foreach (var contour in this.contours.Where(x => x.Edges.Any()))
            {
                var c = new Contour_type()
                {
                    Edge = new List<Edge_type>()
                };
                contours.Add(c);
                foreach (var edge in contour.Edges)
                {
                    c.Edge.Add(edgeConnectionConverter.Convert(edge));
                }
            }

            // Region is replaced as a whole, with its contours in the same order as the list.
            surfaceLoad.Region = new Region_type
            {
                Contour = contours,
            };
        }

        private void RemoveEmptyContours()
        {
            // The index steps back after each removal because RemoveAt shifts later items down.
            // For [empty, empty, A], i=0 removes the first empty and drops back to -1, then i=0
            // removes the second empty, and A stays at index 0.
            for (int i = 0; i < contours.Count; i++)
            {
                if (!contours[i].Edges.Any())
                {
                    contours.RemoveAt(i);
                    i--;
                }
            }
        }

        public ISurfaceLoadBuilder AssignedToStructure(Guid assignedToElementGuid)
        {
            surfaceLoad.Assigned_structure = assignedToElementGuid.ToString();
            return this;
        }

        public ISurfaceLoadBuilder Comment(string comment)
        {
            // The comment passes through RemoveSpecialLetters, like names elsewhere, before it is
            // stored.
            surfaceLoad.Comment = comment.RemoveSpecialLetters();
            return this;
        }

        public IFluentStruXML Build()
        {
            return fluentStruXML;
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
