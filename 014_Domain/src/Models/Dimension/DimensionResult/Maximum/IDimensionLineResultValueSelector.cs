/*
 * Declares a fluent selector that takes IDimensionResult items and exposes its line index. It
 * reports GuidValue extremes of two kinds, resultants and line distribution values, each as a
 * min/max pair or as one value chosen by ExtremumType.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Math;
using Common.Math;
using Domain.Services.Enum;

namespace Domain.Models.Dimension.DimensionResult.Maximum
{
    public interface IDimensionLineResultValueSelector : IAddBuilder<IDimensionLineResultValueSelector,
        IDimensionResult>, IFluentInterface
    {
        int GetLineIndex();

        IMinMax<GuidValue> MinMaxResultant();
        GuidValue Resultant(ExtremumType type);


        IMinMax<GuidValue> MinMaxLineDistributionValue();
        GuidValue LineDistributionValue(ExtremumType type);
    }
}
