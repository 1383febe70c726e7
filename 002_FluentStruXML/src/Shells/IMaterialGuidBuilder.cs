/*
 * Fluent step that references a material by Guid and then returns the next builder.
 */
using System;

namespace Fluent.StruXML.Shells
{
    public interface IMaterialGuidBuilder<out TBuilder>
    {
        TBuilder SetMaterialGuid(Guid materialGuid);
    }
}
