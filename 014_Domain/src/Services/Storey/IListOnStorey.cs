/*
 * Declares a storey-filtered enumeration of T by storey Guid; covariant in T.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.Storey
{
    public interface IListOnStorey<out T>
    {
        IEnumerable<T> GetAllOnStorey(Guid storeyGuid);
    }
}
