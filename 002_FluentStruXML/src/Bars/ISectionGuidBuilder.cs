/*
 * Section step that takes a Guid and returns the next builder.
 */
using System;

namespace Fluent.StruXML.Bars
{
    public interface ISectionGuidBuilder<out TBuilder>
    {
        TBuilder SetSectionGuid(Guid sectionGuid);
    }
}
