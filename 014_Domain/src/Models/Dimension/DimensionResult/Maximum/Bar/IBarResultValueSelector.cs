/*
 * Declares the bar selector for one ForceType. It takes IFEMResult items through IAddBuilder and
 * returns either a GuidValue min/max pair or one GuidValue picked by ExtremumType; IAnyLoad adds a
 * load check.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Forces;
using Common.Interfaces.Math;
using Common.Math;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Enum;

namespace Domain.Models.Dimension.DimensionResult.Maximum.Bar
{
    public interface IBarResultValueSelector : IAddBuilder<IBarResultValueSelector, IFEMResult>, IFluentInterface, IAnyLoad
    {

        IMinMax<GuidValue> MinMaxValue();
        GuidValue Value(ExtremumType type);
    }

}
