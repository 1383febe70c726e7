/*
 * Returns the storeys, in ascending height, that contain at least one of the given walls, matching
 * each wall element's Storey against the storey Guid. Storeys without walls are omitted, and each
 * storey kept is added through DeepCopy.
 */
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class StoreyExport : IStoreyExport
    {
        private readonly IUnitOfWork unitOfWork;
        public StoreyExport(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<IStorey> GetStoreys(IList<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> walls)
        {
            List<IStorey> result = new List<IStorey>();
            foreach (IStorey storey in unitOfWork.StoreyRepository.GetAll().OrderBy(x => x.Height))
            {
                // An empty walls list yields an empty result.
                bool any = walls.Where(x => x.Element.Storey == storey.Guid).ToList().Any();
                if (any) result.Add(storey.DeepCopy());
            }
            return result;
        }
    }
}
