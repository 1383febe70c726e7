/*
 * Second stage of the staged builder, following Covers. It takes all loads as one
 * IEnumerable<ILoad>, unlike IAddLoads, which has separate methods for point, line and surface
 * loads, and returns the load combinations stage.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;

namespace Domain.Services.Equilibrium
{
	public interface IEquilibriumInformationLoads
	{
		IEquilibriumInformationLoadCombinations Loads(
            IEnumerable<ILoad> loads
        );
	}
}
