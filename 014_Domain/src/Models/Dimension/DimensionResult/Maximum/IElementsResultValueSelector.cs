/*
 * Declares the generic top level of the selectors. It takes TResultType items through IAddBuilder
 * and returns the TValueSelector for an element Guid; TValueSelector is covariant.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Builders.Common;
using Common.InversionOfControl.FluentAPI;

namespace Domain.Models.Dimension.DimensionResult.Maximum
{
    public interface IElementsResultValueSelector<out TValueSelector, TResultType> :
        IAddBuilder<IElementsResultValueSelector<TValueSelector, TResultType>, TResultType>, IFluentInterface
    {
        TValueSelector GetElement(Guid elementGuid);
    }
}
