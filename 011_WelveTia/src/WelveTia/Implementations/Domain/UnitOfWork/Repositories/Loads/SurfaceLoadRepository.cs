/*
 * Repository of 3D surface loads on the shared load repository. The collection is passed to the
 * base unfiltered, and the base supplies all load queries.
 */
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.UnitOfWork.Repository.Loads;
using System.Collections.Generic;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads
{
	public class SurfaceLoadRepository : LoadRepository<ISurfaceLoad3D>, ISurfaceLoadRepository
	{
		public SurfaceLoadRepository(IEnumerable<ISurfaceLoad3D> context) : base(context)
		{
		}
	}
}
