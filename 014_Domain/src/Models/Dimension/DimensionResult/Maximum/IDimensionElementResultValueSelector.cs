/*
 * Declares the element-level builder for IDimensionResult items, which it takes through
 * IAddBuilder. For a ForceType it returns a list of line selectors, one level below, and it
 * reports the element Guid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.DimensionResult.Maximum
{
    public interface IDimensionElementResultValueSelector : IAddBuilder<IDimensionElementResultValueSelector,
        IDimensionResult>, IFluentInterface
    {
        IList<IDimensionLineResultValueSelector> GetResults(ForceType forceType);
        Guid GetElementGuid();
    }
}
