/*
 * Returns a geometry's end points as a list of TPoint.
 */
using System.Collections.Generic;

namespace Common.Geometry.Common;

public interface IEndPoints<TPoint>
{
    List<TPoint> GetEndPoints();
}
