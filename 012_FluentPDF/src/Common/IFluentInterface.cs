using System;
using System.ComponentModel;

namespace FluentPDF.Common
{
    /// <summary>
    /// Common interface for all fluentinsert classes
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface
    {
        /// <summary>
        /// Hides GetType from IntelliSense so the fluent chains show only builder methods; this has
        /// no effect at runtime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        new Type GetType();
    }
}
