/*
 * Queries shell elements by kind: covers, walls, plates, profiled plates, fictitious shells, and
 * slab, physical and FEM marks. Walls, plates, slab marks and physical marks come as ISlabMark
 * definitions, profiled plates as IPanelMark, and fictitious shells as IFictitiousShellMark.
 * Covers, GetAll and FEM marks use ICoverMark, the same mark type that ISelectAll is typed to.
 */
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Selector.Elements
{
    public interface IShellSelector : ISelectAll<IEnumerable<IElementDefinition<ICoverMark>>>, IFluentInterface
    {
        IEnumerable<IElementDefinition<ICoverMark>> GetCovers();
        IEnumerable<IElementDefinition<ICoverMark>> GetAll();
        IEnumerable<IElementDefinition<ISlabMark>> GetWalls();
        IEnumerable<IElementDefinition<ISlabMark>> GetPlates();
        IEnumerable<IElementDefinition<IPanelMark>> GetProfiledPlates();
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells();
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabMarks();
        IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalMarks();
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMMarks();
    }
}
