/*
 * Exposes point connection types through their repository interface by passing the collection
 * unchanged to the generic base repository.
 */
using Domain.Models.Dimension.PointConnections;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.PointConnections;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.PointConnections
{
	public class PointConnectionTypeRepository : Repository<IPointConnectionType>, IPointConnectionTypeRepository
	{
		public PointConnectionTypeRepository(IEnumerable<IPointConnectionType> context) : base(context)
		{
		}
	}
}
