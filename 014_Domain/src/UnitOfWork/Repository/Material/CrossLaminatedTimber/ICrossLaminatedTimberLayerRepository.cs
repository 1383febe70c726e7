/*
 * Declares storage of cross-laminated timber layers, with one query listing the layers that belong
 * to a given cross-laminated material Guid.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Material.Types.CrossLaminatedTimber;

namespace Domain.UnitOfWork.Repository.Material.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberLayerRepository : IRepository<ICrossLaminatedTimberLayer>
    {
        IEnumerable<ICrossLaminatedTimberLayer> GetAllLayers(System.Guid guidCrossLaminatedMaterial);
    }
}
