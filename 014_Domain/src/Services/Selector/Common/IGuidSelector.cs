/*
 * Fluent step that accepts one element Guid or many and returns the next builder type, covariant
 * through out TBuilder.
 */
using Common.InversionOfControl.FluentAPI;
using System;
using System.Collections.Generic;

namespace Domain.Services.Selector.Common
{
    public interface IGuidSelector<out TBuilder> : IFluentInterface
    {
        TBuilder Single(Guid elementGuid);
        TBuilder Multiple(IEnumerable<Guid> elementGuids);
    }
}
