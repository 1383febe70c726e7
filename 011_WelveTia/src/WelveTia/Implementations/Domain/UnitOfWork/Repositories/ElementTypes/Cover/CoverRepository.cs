/*
 * Exposes cover marks through the generic base repository, adding no queries of its own; the given
 * sequence becomes the base's context.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Cover;

public class CoverRepository : Repository<ICoverMark>, ICoverRepository
{
    public CoverRepository(IEnumerable<ICoverMark> context) : base(context)
    {
    }
}
