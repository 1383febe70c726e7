using System.Collections.Generic;
using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Common
{
    /// <summary>
    /// Adds keywords one by one or several at once; Build returns to the parent chain.
    /// </summary>
    public interface IKeyWordBuilder<out TParentBuilder> : IBuilder<TParentBuilder>, IFluentInterface
    {
        IKeyWordBuilder<TParentBuilder> Add(string toAdd);

        IKeyWordBuilder<TParentBuilder> AddRange(IEnumerable<string> toAdd);
    }
}
