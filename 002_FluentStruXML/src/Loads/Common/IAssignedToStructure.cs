/*
 * Fluent step that links the item to a structural element by its Guid.
 */
using System;

namespace Fluent.StruXML.Loads.Common
{
    public interface IAssignedToStructure<out TBuilder>
    {
        TBuilder AssignedToStructure(Guid assignedToElementGuid);
    }
}
