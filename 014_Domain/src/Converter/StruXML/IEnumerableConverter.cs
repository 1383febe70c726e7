/*
 * Parameterless conversion yielding a sequence; out T makes it covariant.
 */
using System.Collections.Generic;

namespace Domain.Converter.StruXML
{
    public interface IEnumerableConverter<out T>
    {
        IEnumerable<T> Convert();
    }
}
