/*
 * Exposes timber materials through their repository interface by passing the collection unchanged
 * to the generic base repository, which supplies every lookup.
 */
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;
using Domain.UnitOfWork.Repository.Material;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Material
{
	public class TimberMaterialMaterialRepository : Repository<ITimber>, ITimberMaterialRepository
	{
		public TimberMaterialMaterialRepository(IEnumerable<ITimber> context) : base(context)
		{
		}
	}
}
