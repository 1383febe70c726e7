/*
 * Exposes panel marks through the generic base repository, adding no queries of its own; the given
 * sequence becomes the base's context.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Panels;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Panel;

public class PanelRepository : Repository<IPanelMark>, IPanelRepository
{
    public PanelRepository(IEnumerable<IPanelMark> context) : base(context)
    {
    }
}
