/*
 * Declares covariant load queries split by element assignment: all assigned loads, all unassigned
 * loads, or those assigned to one or several element Guids.
 */
using System;
using System.Collections.Generic;

namespace Domain.UnitOfWork.Repository.Loads
{
    public interface IAssignedLoads<out T>
    {
        IEnumerable<T> GetAllLoadsAssignedToElement();

        IEnumerable<T> GetAllLoadsNotAssignedToElement();

        IEnumerable<T> GetLoadsAssignedToElement(Guid elementGuid);

        IEnumerable<T> GetLoadsAssignedToElements(IEnumerable<Guid> elementGuids);
    }
}
