/*
 * Immutable pairing of a FEM result with the offset at which it is placed; both values are set
 * once in the constructor and only read afterwards.
 */
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
    public class DividedFEMResult
    {
        public DividedFEMResult(IFEMResult femResult, double offset)
        {
            FEMResult = femResult;
            Offset = offset;
        }
        public IFEMResult FEMResult { get; }
        public double Offset { get; }
    }
}
