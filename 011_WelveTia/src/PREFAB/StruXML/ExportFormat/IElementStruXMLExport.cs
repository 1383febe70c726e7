/*
 * Supplies the element sets for StruXML export: slabs, trusses, fictitious shells, panels, the
 * original cover elements and the dead-load line loads. GetPlaneRotated takes element guids and
 * returns nothing, so any effect it has on the later getters goes through the implementing
 * object's state.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using PREFAB.StruXML.Supports;

namespace PREFAB.StruXML.ExportFormat
{
    public interface IElementStruXMLExport
    {
        void GetPlaneRotated(IEnumerable<Guid> elementGuids);
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabs();
        IEnumerable<IElementDefinition<IBarMark>> GetTrusses();
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShells();
        IEnumerable<ILineLoad3D> GetDeadLoadLineLoads();
        IEnumerable<IElementDefinition<IPanelMark>> GetPanels();
        IEnumerable<IElementDefinition<ICoverMark>> GetOriginalElements();
    }
}
