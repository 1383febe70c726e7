/*
 * Collects concealed bars as HashSets for the whole set, for several slab marks or for one slab
 * mark, so duplicates collapse by ConcealedBar equality.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars.ConcealedBar;
using Domain.Models.Dimension.Mark.Slabs;

namespace Domain.Services.Bar
{
    public interface IConcealedBarService
    {
        HashSet<ConcealedBar> GetAllConcealedBars();
        HashSet<ConcealedBar> GetConcealedBars(IEnumerable<ISlabMark> slabMarks);
        HashSet<ConcealedBar> GetConcealedBars(ISlabMark slabMark);
    }
}
