/*
 * Contract for types that expose their keywords as a list of strings.
 */
using System.Collections.Generic;

namespace Common.Builders.Common
{
    public interface IKeyWords
    {
        IList<string> GetKeyWords();
    }
}
