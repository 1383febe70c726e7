/*
 * Provides grid data for export. OriginalPlanesOrdered reduces the given elements to their unique
 * vertical planes and materializes them into a list. GridLinesToExport returns every grid line in
 * the repository.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace PREFAB.StruXML.ExportFormat.Custom
{
    public class GridLineExport : IGridLineExport
    {
        private readonly IUnitOfWork unitOfWork;

        public GridLineExport(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<Plane> OriginalPlanesOrdered(IEnumerable<IElementDefinition<ICoverMark>> input)
        {
            return input.Select(x => x.Element).GetUniqueVerticalPlanes().ToList();
        }

        public IEnumerable<IGridLine> GridLinesToExport(IEnumerable<IElementDefinition<ICoverMark>> input)
        {
            return unitOfWork.GridLineRepository.GetAll();
        }
    }
}
