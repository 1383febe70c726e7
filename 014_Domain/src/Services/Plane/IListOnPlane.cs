/*
 * Declares a plane-filtered enumeration of T; the out modifier makes it covariant in T.
 */
using Common.Geometry;
using System.Collections.Generic;

namespace Domain.Services.Plane
{
    public interface IListOnPlane<out T>
    {
        IEnumerable<T> GetAllOnPlane(global::Common.Geometry.Plane plane);
    }
}
