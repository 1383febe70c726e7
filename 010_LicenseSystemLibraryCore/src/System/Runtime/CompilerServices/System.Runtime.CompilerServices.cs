/*
 * Declares IsExternalInit so init-only setters and records compile on frameworks lacking this
 * type.
 */
using System.ComponentModel;

namespace System.Runtime.CompilerServices;

[EditorBrowsable(EditorBrowsableState.Never)]
internal class IsExternalInit
{
}
