/*
 * Repository of point loads on the shared load repository. Its constructor takes an indexable list
 * and passes it to the base unfiltered.
 */
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork.Repository.Loads;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads
{
	public class PointLoadRepository : LoadRepository<IPointLoad>, IPointLoadRepository
	{
		public PointLoadRepository(IList<IPointLoad> context) : base(context)
		{
		}
	}
}
