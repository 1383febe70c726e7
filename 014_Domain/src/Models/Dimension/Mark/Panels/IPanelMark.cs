/*
 * Extends the slab mark with internal panels, a section Guid that may be null, a gap, orthotropy,
 * panel width, an anchor point, a panel name and an in situ fabrication flag.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Slabs;
using Common.Geometry;

namespace Domain.Models.Dimension.Mark.Panels
{
    public interface IPanelMark : ISlabMark
    {
        IEnumerable<IInternalPanel> InternalPanels { get; set; }
        Guid? SectionGuid { get; set; }
        double Gap { get; set; }
        double Orthotropy { get; set; }
        Point2D AnchorPoint { get; set; }
        string PanelName { get; set; }
        bool InSituFabricated { get; set; }
        double PanelWidth { get; set; }
    }
}
