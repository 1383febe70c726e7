/*
 * Declares per-load-combination queries on loads. It filters given point, line and surface loads
 * by combination, fetches the loads assigned to one element in one combination, and gets the
 * Forces3D acting on an element.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;

namespace Domain.Services.Loads
{
	public interface ILoadsInLoadCombinations
	{
		IEnumerable<ISurfaceLoad3D> SurfaceLoads(
			IEnumerable<ISurfaceLoad3D> loads,
            Guid loadCombinationGuid
		);

		IEnumerable<ILineLoad3D> LineLoads(
			IEnumerable<ILineLoad3D> loads,
            Guid loadCombinationGuid
		);
		IEnumerable<IPointLoad> PointLoads(
			IEnumerable<IPointLoad> loads,
            Guid loadCombinationGuid
		);
		IEnumerable<ISurfaceLoad3D> GetSurfaceLoadsAssignedToElement(
			Guid elementGuid,
			Guid loadCombinationGuid
		);
		IEnumerable<ILineLoad3D> GetLineLoadsAssignedToElement(
			Guid elementGuid,
			Guid loadCombinationGuid
		);
		IEnumerable<IPointLoad> GetPointLoadsAssignedToElement(
			Guid elementGuid,
			Guid loadCombinationGuid
		);
		/// <summary>
		/// Moments in the Forces3D are taken about pointToTakeMomentAround. The Quaternion overload
		/// also takes a rotation, which the three-argument form lacks.
		/// </summary>
		Forces3D GetForcesOnElement(
			Guid elementGuid,
			Guid loadCombinationGuid,
			Point3D pointToTakeMomentAround
		);
		Forces3D GetForcesOnElement(
			Guid elementGuid,
			Guid loadCombinationGuid,
			Point3D pointToTakeMomentAround,
			Quaternion quaternion
		);
	}
}
