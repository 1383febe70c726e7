/*
 * Exposes fictitious bar marks through their repository interface by passing the given collection
 * unchanged to the generic base repository, which supplies all the storage and lookup behaviour.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Shells
{
	public class FictitiousBarRepository : Repository<IFictitiousBarMark>, IFictitiousBarRepository
	{
		public FictitiousBarRepository(IEnumerable<IFictitiousBarMark> context) : base(context)
		{
		}
	}
}
