/*
 * Exposes edge connections through the generic base repository, adding no queries or lookup
 * dictionary of its own.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.EdgeConnection;
using Domain.UnitOfWork.Repository;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
	public class EdgeConnectionRepository : Repository<IEdgeConnection>, IEdgeConnectionRepository
	{
		public EdgeConnectionRepository(IEnumerable<IEdgeConnection> context) : base(context){}
	}
}
