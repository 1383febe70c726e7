/*
 * Final stage of the staged builder, reached after LoadCombinations. It accepts a Guid-to-Guid map
 * from internal marks to elements and returns itself for chaining. Build then yields the
 * ElementEquilibriumInformation that IElementEquilibriumControl.Input takes.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Services.Equilibrium
{
	public interface IEquilibriumInformationBuild
	{
		IEquilibriumInformationBuild InternalMarkToElementGuidMap(
			Dictionary<Guid, Guid> internalMarkToElementGuidMap
        );
        ElementEquilibriumInformation Build();
	}
}
