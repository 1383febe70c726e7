using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace WelveTia.Converters.FEMDesignResults.ConvertToFEMResults
{
    /// <summary>
    /// A point load that the analysis model assigns to a bar names the bar's mark, as the bar's
    /// results do in the result files. Like the results (LoadFEMResults.ChangeBarMarkGuidToGuid),
    /// such a load is moved onto the bar element carrying that mark, so the bar's loads and its
    /// results meet. Loads assigned to anything else keep their assignment.
    /// </summary>
    public class BarResultAddFEMDesignAssignedLoad
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BarResultAddFEMDesignAssignedLoad(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public void AddAssignedPointLoadsToBarResults(IEnumerable<IPointLoad> pointLoadsAssignedToElement)
        {
            var bars = elementJoinedMarkService.GetAllBarElements().ToList();
            foreach (var pointLoad in pointLoadsAssignedToElement)
            {
                var bar = bars.FirstOrDefault(x => x.Mark.Guid == pointLoad.AssignedToElementGuid);
                if (bar != null)
                {
                    pointLoad.AssignedToElementGuid = bar.Element.Guid;
                }
            }

            unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
        }
    }
}
