/*
 * Gathers a sequence of geometry items into one new LineRayGeometry. The first overload adds the
 * items as they are, and the second converts each item with ConvertToGeometry2D before adding it.
 */
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.FluentAPI;
using Common.InversionOfControl.Base;
using Common.Geometry;
using Common.Geometry.LineRayCalculations;

namespace Common.ExtensionMethods
{
    public static class CommonGeometry2DListExtensionMethods
    {
        public static ILineRayGeometry CommonGeometry2D(
            this IEnumerable<ILineRayIntersectionCount> values)
        {
            var commonGeometry2D = new LineRayGeometry();

            // A null sequence gives an empty geometry instead of throwing, and the instance
            // created above is dropped.
            if (values == null)
                return new LineRayGeometry();

            commonGeometry2D.Add(values.Select(x => x));

            return commonGeometry2D;
        }

        public static ILineRayGeometry CommonGeometry2D(
            this IEnumerable<ICommonGeometry2D> values)
        {
            var commonGeometry2D = new LineRayGeometry();

            if (values == null)
                return new LineRayGeometry();

            // Each item is converted as Add enumerates the projection, so a failing conversion
            // surfaces inside Add.
            commonGeometry2D.Add(values.Select(x => x.ConvertToGeometry2D()));

            return commonGeometry2D;
        }
    }
}
