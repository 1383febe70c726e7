/*
 * Declares lookups that return model elements already joined with their typed marks, grouped by
 * kind: slabs, walls, plates, panels, covers and shells, fictitious elements, bars and trusses.
 * Many queries come in pairs, one over the whole project and one filtered by a set of element
 * Guids. Several shell and bar queries also filter by Plane or storey. The mark type in each
 * result tells the caller which mark interface it can use without casting.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;

namespace Domain.Services.Element
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
	public interface IElementJoinedMarkService
    {
        IEnumerable<ElementType> GetElementTypesInProject();
        IEnumerable<IElementDefinition<IElementMark>> GetAllElements();

        IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements();
        IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements(IEnumerable<Guid> elementGuids);
        /// <summary>
        /// Walls and plates are returned with ISlabMark marks, the same mark type that
        /// GetSlabElements uses.
        /// </summary>
        IEnumerable<IElementDefinition<ISlabMark>> GetWallElements();
        IEnumerable<IElementDefinition<ISlabMark>> GetPlateElements();
        IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements();
        /// <summary>
        /// The single-Guid overload returns one definition rather than a sequence.
        /// </summary>
        IElementDefinition<IPanelMark> GetPanelElements(Guid elementGuid);
        IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements(IEnumerable<Guid> elementGuids);

        IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalShellMarks();
        IElementDefinition<ISlabMark> GetPhysicalShellMarks(Guid elementGuid);
        /// <summary>
        /// These are typed as ICoverMark, so fictitious and panel shells share the cover mark type
        /// with GetSlabElementsAsCoverMarks and GetCoverElements.
        /// </summary>
        IEnumerable<IElementDefinition<ICoverMark>> GetFictitiousAndPanelShellElements();
        IEnumerable<IElementDefinition<ICoverMark>> GetSlabElementsAsCoverMarks();
        IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements();
        IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements(IEnumerable<Guid> elementGuids);
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements();
        IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements(IEnumerable<Guid> elementGuids);
		IEnumerable<IElementDefinition<IBarMark>> GetPhysicalBarElements();
        IEnumerable<IElementDefinition<IBarMark>> GetTrussElements();
        IEnumerable<IElementDefinition<IBarMark>> GetTrussElements(IEnumerable<Guid> elementGuids);
        /// <summary>
        /// Rebar trusses are returned as IAnchorage objects rather than element definitions, and
        /// the filter parameter is named rebars instead of elementGuids.
        /// </summary>
        IEnumerable<IAnchorage> GetRebarTrussElements();
        IEnumerable<IAnchorage> GetRebarTrussElements(IEnumerable<Guid> rebars);
        IEnumerable<IElementDefinition<IBarMark>> GetBeamColumnElements();
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarElements();
        /// <summary>
        /// The all-bar queries and SelectBarElements return IBarLocationMark, a different mark type
        /// from the IBarMark and IFictitiousBarMark used by the per-kind bar queries.
        /// </summary>
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElements();
        IElementDefinition<IBarLocationMark> GetBarElement(Guid elementGuid);
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElementsExceptRebars();
        IEnumerable<IElementDefinition<IBarLocationMark>> SelectBarElements(IEnumerable<Guid> barMarkGuids);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements();
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements();
        IElementDefinition<ICoverMark> GetFEMShellElement(Guid elementGuid);
        /// <summary>
        /// GetFEMElement returns the base IElementMark, unlike the ICoverMark-typed FEM shell
        /// lookups around it.
        /// </summary>
        IElementDefinition<IElementMark> GetFEMElement(Guid elementGuid);
        IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements(IEnumerable<Guid> elementGuids);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements();
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(IEnumerable<Guid> elementGuids);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements(Plane plane);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Guid storeyGuid);
        IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane, Guid storeyGuid);
        /// <summary>
        /// Selects from a caller-supplied sequence instead of the project's elements, and keeps the
        /// input's mark type T in the result.
        /// </summary>
        IEnumerable<IElementDefinition<T>> GetElementsOnPlane<T>(
            Plane plane,
            IEnumerable<IElementDefinition<T>> elements
        ) where T : IElementMark;

        IEnumerable<IElementDefinition<ICoverMark>> GetShellsNotCoverNotOnSelectedPlane(Plane plane);
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlane(Plane plane);
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlane(Plane plane);
        /// <summary>
        /// The bounding-box variants take the plane's Quaternion with a BoundingBox2D, the same
        /// Quaternion-to-BoundingBox2D pairing that IElementDefinition.GetBoundingBox2D uses.
        /// </summary>
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlaneBoundingBox(Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D);
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlaneBoundingBox(Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D);
    }
}
