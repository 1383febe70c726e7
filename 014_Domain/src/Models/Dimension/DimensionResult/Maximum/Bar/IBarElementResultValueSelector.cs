/*
 * Declares a fluent builder that takes IFEMResult items through IAddBuilder. For a given ForceType
 * it returns an IBarResultValueSelector, and it reports the element Guid.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.FEMResult;

namespace Domain.Models.Dimension.DimensionResult.Maximum.Bar
{
    public interface IBarElementResultValueSelector : IAddBuilder<IBarElementResultValueSelector, IFEMResult>,
        IFluentInterface
    {
        IBarResultValueSelector GetResult(Domain.DataTransferObject.Enums.ForceType forceType);
        Guid GetElementGuid();
    }
}
