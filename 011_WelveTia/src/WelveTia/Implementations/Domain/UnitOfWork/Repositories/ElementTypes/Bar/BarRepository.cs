/*
 * Filters the bar marks held by the base repository by element type or by section guid. Each query
 * wraps GetAll in a LINQ Where, which is deferred, so the filter runs only when the result is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;
using Domain.UnitOfWork.Repository.ElementTypes;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.ElementTypes.Bar;

public class BarRepository : Repository<IBarMark>, IBarRepository
{
    public BarRepository(IEnumerable<IBarMark> context) : base(context)
    {
    }

    public IEnumerable<IBarMark> GetAllTrusses()
    {
        return GetAll().Where(barMark => barMark.Type == ElementType.Truss);
    }

    /// <summary>
    /// Keeps every type except truss, so columns, beams, fictitious bars and any other types all
    /// appear.
    /// </summary>
    public IEnumerable<IBarMark> GetAllWhichIsNotTrusses()
    {
        return GetAll().Where(barMark => barMark.Type != ElementType.Truss);
    }

    public IEnumerable<IBarMark> GetAllColumns()
    {
        return GetAll().Where(barMark => barMark.Type == ElementType.Column);
    }

    public IEnumerable<IBarMark> GetAllBeams()
    {
        return GetAll().Where(barMark => barMark.Type == ElementType.Beam);
    }

    public IEnumerable<IBarMark> GetAllFictiousBars()
    {
        return GetAll().Where(barMark => barMark.Type == ElementType.FictitiousBar);
    }

    /// <summary>
    /// A bar whose start and end sections both match is returned once, since Where tests each bar
    /// only one time. The start and end queries below each check just one side.
    /// </summary>
    public IEnumerable<IBarMark> GetBarMarksWithSection(Guid sectionGuid)
    {
        return GetAll().Where(barMark => barMark.StartSection == sectionGuid || barMark.EndSection == sectionGuid);
    }

    public IEnumerable<IBarMark> GetBarMarksWithStartSection(Guid startSectionGuid)
    {
        return GetAll().Where(barMark => barMark.StartSection == startSectionGuid);
    }

    public IEnumerable<IBarMark> GetBarMarksWithEndSection(Guid endSectionGuid)
    {
        return GetAll().Where(barMark => barMark.EndSection == endSectionGuid);
    }
}
