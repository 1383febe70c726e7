/*
 * Generic repository for element mark types T, adding one filter: the marks with a given material
 * Guid.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark;

namespace Domain.UnitOfWork.Repository
{
    public interface IRepositoryMarkWithMaterial<T> : IRepository<T> where T : IElementMark
    {
        IEnumerable<T> GetAllWithMaterial(System.Guid materialGuid);
    }
}
