/*
 * Declares element storage with listing by plane (IListOnPlane) and by storey (IListOnStorey). It
 * also maps between element Guids and mark Guids, either one at a time or in bulk.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Services.Plane;
using Domain.Models.Dimension.Storey;
using Domain.Services.Storey;

namespace Domain.UnitOfWork.Repository
{
    public interface IElementRepository : IRepository<IElement>, IListOnPlane<IElement>, IListOnStorey<IElement>
    {
        /// <summary>
        /// Returns the one element for the mark Guid.
        /// </summary>
        IElement GetElementWithMark(System.Guid markGuid);

        IEnumerable<IElement> GetElementsFromMarkGuids(IEnumerable<System.Guid> markGuids);

        System.Guid GetMarkGuid(System.Guid elementGuid);

        IEnumerable<System.Guid> GetMarkGuids(IEnumerable<System.Guid> elementGuids);

        /// <summary>
        /// Takes no key; this selection is by element kind, not by Guid.
        /// </summary>
        IEnumerable<IElement> GetAllStabilizingElements();
    }
}
