/*
 * Combines storage, plane listing, assignment queries and load case force queries for any IModel
 * load type, and adds RefreshPerformanceDictionary.
 */
using Domain.Models.Dimension;
using Domain.Services.Plane;


namespace Domain.UnitOfWork.Repository.Loads
{
    public interface ILoadRepository<T> : IRepository<T>, IListOnPlane<T>, IAssignedLoads<T>, ILoadCaseForces<T>
        where T : IModel
    {
        void RefreshPerformanceDictionary();
    }
}
