/*
 * Returns the surface loads exactly as given, without grouping or summing; Join reads neither
 * tolerance constant.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads.SurfaceLoad;

namespace WelveTia.Services.Loads.Join
{
    public class JoinSurfaceLoads
    {
        private const int DecimalTolerance = 3;
        private const int DirectionDecimalTolerance = 4;

        public IEnumerable<ISurfaceLoad3D> Join(IEnumerable<ISurfaceLoad3D> loads)
        {
            return loads;
        }
    }
}
