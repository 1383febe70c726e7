/*
 * Queries bar elements for a building selection: beams, columns, trusses, fictitious bars,
 * anchorages, and bars on or intersecting a plane, plus reference strings for anchorages and bar
 * loads. The plane queries take no plane argument, so the plane comes from state held by the
 * implementation, such as a plane given through ISetLocationBuilder.Plane. Results are
 * IElementDefinition wrappers over IBarMark, IFictitiousBarMark or the wider IBarLocationMark, and
 * ISelectAll is typed to IBarLocationMark sequences.
 */
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using System;
using System.Collections.Generic;

namespace Domain.Services.Selector.Elements
{
    public interface IBarSelector : ISelectAll<IEnumerable<IElementDefinition<IBarLocationMark>>>, IFluentInterface
    {
        IEnumerable<IElementDefinition<IBarMark>> GetBeams();
        IEnumerable<IElementDefinition<IBarMark>> GetColumns();
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetAllFictitiousBars();
        IEnumerable<IElementDefinition<IBarMark>> GetAllTrusses();
        IEnumerable<IElementDefinition<IBarMark>> GetNotAnchorageTrusses();
        IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingSetPlane();
        /// <summary>
        /// Returns a bool instead of a sequence, for callers that only need to know whether any bar
        /// intersects the set plane.
        /// </summary>
        bool AnyBarsIntersectingSetPlane();
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingSetPlane();
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsIntersectingSetPlane();
        IEnumerable<IAnchorage> GetRebarAnchorage();
        string GetRebarAnchorageReference(IAnchorage anchorage);
        /// <summary>
        /// Takes a bar element Guid and a double placement along it, and returns the reference as a
        /// string.
        /// </summary>
        string GetBarLoadReference(Guid barElementGuid, double placement);
        IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlane();
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlane();
        IEnumerable<IElementDefinition<IBarMark>> GetBarsOnPlaneExcludingAnchorages();
        IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarsOnPlaneExcludingAnchorages();
        /// <summary>
        /// Takes a bar from the IBarLocationMark sequences and returns a single 2D point instead of
        /// a bar definition.
        /// </summary>
        Point2D GetBar2DIntersectingPointOnPlane(IElementDefinition<IBarLocationMark> bar);
    }
}
