/*
 * Builds the export storeys from the model's storeys, taken in ascending height. Only storeys that
 * hold at least one of the given walls are kept. Each kept storey's height is its walls' combined
 * bounding-box Z size, plus a margin of 3, plus the height given to the previous kept storey, so
 * heights accumulate upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PREFAB.StruXML.ExportFormat.SingleElement
{
    public class StoreyExport : IStoreyExport
    {
        private readonly IUnitOfWork unitOfWork;

        public StoreyExport(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<IStorey> GetStoreys(IList<IElementDefinition<ICoverMark>> walls)
        {
            double shiftZ = 0;
            var storeys = new List<IStorey>();
            var eps = 3;

            var storeysFromModel = unitOfWork.StoreyRepository.GetAll()
                                             .OrderBy(x => x.Height)
                                             .ToList();

            foreach (var storey in storeysFromModel)
            {
                // Storeys without walls are skipped and leave shiftZ unchanged, so the next kept
                // storey stacks directly on the last kept one.
                var wallsInStorey = walls.Where(x => x.Element.Storey == storey.Guid).ToList();
                if (!wallsInStorey.Any())
                {
                    continue;
                }
                
                // For example, a first kept storey whose walls span 2.7 in Z gets 2.7 + 3 + 0 =
                // 5.7; a next one also spanning 2.7 gets 2.7 + 3 + 5.7 = 11.4.
                var height = new BoundingBox3D(wallsInStorey.Select(x => x.GetBoundingBox3D())).Size.Z + eps + shiftZ;
                var s = new Domain.Models.Dimension.Storey.Storey
                {
                    Guid = storey.Guid,
                    Height = height,
                    Name = storey.Name,
                };
                storeys.Add(s);
                shiftZ = height;
            }

            return storeys;
        }
    }
}
