/*
 * Has the same three signatures as the first members of ILoadsInLoadCombinations. Each takes loads
 * of one kind and a load combination Guid and returns a sequence of the same load type.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;

namespace Domain.Services.Loads
{
	public interface IJoinLoads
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
	}
}
