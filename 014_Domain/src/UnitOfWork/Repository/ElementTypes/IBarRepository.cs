/*
 * Declares the query contract for bar marks. On top of the generic IRepository<IBarMark> members,
 * it adds filters by bar category and three lookups keyed by a section Guid. Each query returns a
 * sequence of IBarMark.
 */
using Domain.Models.Dimension.Mark.Bars;
using System.Collections.Generic;
using System;
using Domain.UnitOfWork.Repository;

namespace Domain.UnitOfWork.Repository.ElementTypes
{
    public interface IBarRepository : IRepository<IBarMark>
    {
        IEnumerable<IBarMark> GetAllTrusses();

        IEnumerable<IBarMark> GetAllWhichIsNotTrusses();

        IEnumerable<IBarMark> GetAllColumns();

        IEnumerable<IBarMark> GetAllFictiousBars();

        IEnumerable<IBarMark> GetAllBeams();

        IEnumerable<IBarMark> GetBarMarksWithSection(Guid sectionGuid);

        IEnumerable<IBarMark> GetBarMarksWithStartSection(Guid startSectionGuid);

        IEnumerable<IBarMark> GetBarMarksWithEndSection(Guid endSectionGuid);
    }
}
