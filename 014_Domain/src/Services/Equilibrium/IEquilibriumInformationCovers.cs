/*
 * First stage of the staged builder: supplying the covers returns the loads stage. The stage order
 * is covers, then loads, then load combinations, then build.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Services.Equilibrium
{
    public interface IEquilibriumInformationCovers
    {
        IEquilibriumInformationLoads Covers(
            IEnumerable<IElementDefinition<ICoverMark>> covers
        );
    }
}
