/*
 * Declares a fluent step that collects loads, load combinations and anchorages. Each Add method
 * returns IAddLoads for chaining, and LoadCombinationEquilibriumInformation ends the chain with a
 * list of LoadCombinationError.
 */
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.LoadCombination;
using System.Collections.Generic;
using Domain.Services.Bar.Anchorage;

namespace Domain.Services.Equilibrium
{
	public interface IAddLoads
	{
		IAddLoads AddPointLoads(IEnumerable<IPointLoad> pointLoads);
		IAddLoads AddLineLoads(IEnumerable<ILineLoad3D> lineLoads);
		IAddLoads AddSurfaceLoads(IEnumerable<ISurfaceLoad3D> surfaceLoads);
		IAddLoads AddLoadCombinations(IEnumerable<ILoadCombination> loadCombinations);
		List<LoadCombinationError> LoadCombinationEquilibriumInformation();
		IAddLoads AddAnchorages(IEnumerable<IAnchorage> anchorages);
	}
}
