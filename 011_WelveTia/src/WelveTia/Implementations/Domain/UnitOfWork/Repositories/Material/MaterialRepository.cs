/*
 * Exposes materials of any type through their repository interface by passing the collection
 * unchanged to the generic base repository.
 */
using Domain.Models.Dimension.Material;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Material;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Material
{
	public class MaterialRepository : Repository<IMaterial>, IMaterialRepository
	{
		public MaterialRepository(IEnumerable<IMaterial> context) : base(context)
		{
		}
	}
}
