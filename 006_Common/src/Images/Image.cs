/*
 * Declares an empty UserControl subclass with no behavior of its own.
 */
using System.Windows.Controls;

namespace Common.Images
{
    public sealed class Image : UserControl
    {

    }
}
