/*
 * Fluent step that links the load to a load case by its Guid.
 */
using System;

namespace Fluent.StruXML.Loads.Common
{
    public interface ILoadCaseGuidBuilder<out TBuilder>
    {
        TBuilder LoadCase(Guid guid);
    }
}
