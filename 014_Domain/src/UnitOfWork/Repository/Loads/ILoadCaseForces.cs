/*
 * Declares covariant queries over loads of type T grouped by load case, plus per-case totals. The
 * totals are a force and a moment around Origo, each as a Point3D, or both together as a Forces3D.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads;

namespace Domain.UnitOfWork.Repository.Loads
{
    public interface ILoadCaseForces<out T>
    {
        IEnumerable<T> GetForcesInLoadCase(Guid loadCaseGuid);

        IEnumerable<T> GetForcesInLoadCases(IEnumerable<Guid> loadCaseGuids);

        Point3D GetLoadCaseForce(Guid loadCaseGuid);

        Point3D GetLoadCaseMomentAroundOrigo(Guid loadCaseGuid);

        Forces3D GetLoadCaseForcesAroundOrigo(Guid loadCaseGuid);
    }
}
