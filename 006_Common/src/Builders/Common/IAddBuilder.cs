/*
 * Fluent step for adding one item or a sequence, each call returning the builder so calls can
 * chain.
 */
using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    public interface IAddBuilder<out TBuilder, in T> : IFluentInterface
    {
        TBuilder Add(T toAdd);
        TBuilder AddRange(IEnumerable<T> toAdd);
    }
}
