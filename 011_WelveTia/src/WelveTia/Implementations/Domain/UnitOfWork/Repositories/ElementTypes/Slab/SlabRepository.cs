/*
 * Exposes slab marks through their repository interface by passing the given collection unchanged
 * to the generic base repository, which supplies every query.
 */
using Domain.Models.Dimension.Mark.Slabs;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.ElementTypes;
using System.Collections.Generic;
using MoreLinq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Slab
{
	public class SlabRepository : Repository<ISlabMark>, ISlabRepository
	{
		public SlabRepository(IEnumerable<ISlabMark> context) : base(context)
		{
		}
	}
}
