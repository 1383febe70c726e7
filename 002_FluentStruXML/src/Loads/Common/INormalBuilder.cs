/*
 * Load step that takes a normal as a Point_type_3d, unlike the coordinate-based common variant.
 */
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.Common
{
    public interface INormalBuilder<out TBuilder>
    {
        TBuilder Normal(Point_type_3d normal);
    }
}
