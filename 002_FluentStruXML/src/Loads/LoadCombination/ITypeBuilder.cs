/*
 * Load-combination step that chooses a Loadcombtype and then returns the next builder.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCombination
{
    public interface ITypeBuilder<out TBuilder>
    {
        TBuilder Type(Loadcombtype type);
    }
}
