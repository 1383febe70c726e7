/*
 * Converts StruXML 3D point records into Point3D values, one at a time or as a list; null input
 * throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using JetBrains.Annotations;
using PribeDex.Interop.StruXml.Data;
using System.Linq;

namespace WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter
{
    public class StruXMLGeometryConverter
    {
        [Pure]
        public Point3D Point3D([NotNull]Point_type_3d point)
        {
            if (point == null) { throw new ArgumentNullException(nameof(point)); }
            return new Point3D(point.X, point.Y, point.Z);
        }

        [Pure]
        public List<Point3D> Point3DList([NotNull]IEnumerable<Point_type_3d> points)
        {
            if (points == null) { throw new ArgumentNullException(nameof(points)); }
            // Each element goes through Point3D, so a null element also throws, and the list is
            // filled right away.
            return new List<Point3D>(points.Select(Point3D));
        }
    }
}
