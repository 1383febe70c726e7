/*
 * Generic builder step that sets the load combination either by Guid or by object and returns
 * TBuilder. Any builder can include this step and keep chaining on its own type.
 */
using System;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;

namespace Domain.Services.LoadCombinations.Builders
{
	public interface ISetLoadCombination<out TBuilder>
	{
		TBuilder SetLoadCombination(Guid loadCombinationGuid);
		TBuilder SetLoadCombination(ILoadCombination loadCombination);
	}
}
