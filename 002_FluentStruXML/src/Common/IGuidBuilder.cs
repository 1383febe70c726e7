/*
 * Fluent step that assigns a Guid and then returns the next builder in the chain.
 */
using System;

namespace Fluent.StruXML.Common
{
    public interface IGuidBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetGuid(Guid guid);
    }
}
