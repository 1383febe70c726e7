/*
 * Exposes point connections through their repository interface by passing the given collection
 * unchanged to the generic base repository, which supplies all storage and lookup behaviour.
 */
using System.Collections.Generic;
using DataStructureDimension;
using DataStructureDimension.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.PointConnections;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.PointConnections;


namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.PointConnections
{
    public class PointConnectionRepository : Repository<IPointConnection>, IPointConnectionRepository
    {
        public PointConnectionRepository(IEnumerable<IPointConnection> context) : base(context)
        {
        }
    }
}
