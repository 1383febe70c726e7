/*
 * Holds cross-laminated timber layers in the shared base repository and adds one lookup, which
 * returns every layer whose GuidCrossLaminatedMaterial equals a given material id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;
using Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber;

namespace PREFAB.Implementations.Domain.UnitOfWork.Repositories.Material.CrossLaminatedTimber
{
	public class CrossLaminatedTimberLayerRepository :
		WelveTia.Implementations.Domain.UnitOfWork.Repository<ICrossLaminatedTimberLayer>
		, ICrossLaminatedTimberLayerRepository
	{
		public CrossLaminatedTimberLayerRepository()
		{

		}

		public CrossLaminatedTimberLayerRepository(IEnumerable<ICrossLaminatedTimberLayer> context) : base(context)
		{

		}

		public IEnumerable<ICrossLaminatedTimberLayer> GetAllLayers(Guid guidCrossLaminatedMaterial)
		{
			// Where is deferred, so the filter runs only when the caller enumerates the result and
			// checks Context as it is at that moment. No match gives an empty sequence.
			return Context.Values.Where(x => x.GuidCrossLaminatedMaterial == guidCrossLaminatedMaterial);
		}
	}
}
