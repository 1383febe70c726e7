/*
 * Declares lookups of bar-shell connection results, filtered by what a result is connected to:
 * shells, bars, any element, or a point connection. Most filters come as both a single-Guid and a
 * Guid-sequence overload. The point connection lookup returns one IBarShellResult instead of a
 * sequence.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.BarShellResult;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.Models.Dimension.Mark.Bars;

namespace Domain.UnitOfWork.Repository
{
    public interface IBarShellResultRepository : IRepository<IBarShellResult>
    {
        IEnumerable<IBarShellResult> GetAllConnectedToShells(IEnumerable<System.Guid> shellGuids);

        IEnumerable<IBarShellResult> GetAllConnectedToAnything(IEnumerable<System.Guid> elementGuids);

        IEnumerable<IBarShellResult> GetAllConnectedToAny(System.Guid elementGuid);

        IEnumerable<IBarShellResult> GetAllConnectedToAny(IEnumerable<System.Guid> elementGuid);

        IEnumerable<IBarShellResult> GetAllConnectedToShell(System.Guid shellGuid);

        IEnumerable<IBarShellResult> GetAllConnectedToBar(IEnumerable<System.Guid> barGuid);

        IEnumerable<IBarShellResult> GetAllConnectedToBar(System.Guid barGuid);

        IBarShellResult GetPointConnectionResult(System.Guid pointConnectionGuid);

        /// <summary>
        /// Filters by the presence of load rather than by connected element Guids.
        /// </summary>
        IEnumerable<IBarShellResult> GetAllWithAnyLoad();
    }
}
