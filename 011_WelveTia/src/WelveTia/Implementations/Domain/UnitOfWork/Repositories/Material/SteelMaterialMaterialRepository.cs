/*
 * Exposes steel materials through their repository interface by passing the collection unchanged
 * to the generic base repository.
 */
using Domain.Models.Dimension.Material.Types;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Material;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Material
{
	public class SteelMaterialMaterialRepository : Repository<ISteel>, ISteelMaterialRepository
	{
		public SteelMaterialMaterialRepository(IEnumerable<ISteel> context) : base(context)
		{
		}
	}
}
