/*
 * Marker base interface whose attributes hide it, and its redeclared GetType, from editor
 * completion lists.
 */
using System.ComponentModel;

namespace Fluent.StruXML.Common
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFluentInterface
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        System.Type GetType();
    }
}
