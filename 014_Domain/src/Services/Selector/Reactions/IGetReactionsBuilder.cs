/*
 * Reads reactions and results for the selection. It covers line results for bars on or
 * intersecting the plane, and normal and shear edge connection reactions in 2D. For other planes
 * these come as 3D line loads or 2D normal loads, and bar-shell results are also available. The
 * per-bar overloads take an IBarLocationMark definition: the intersecting one returns a single
 * ILineResult, while the on-plane one returns a sequence. AnyBarForces and AnyBarMoments give
 * yes/no checks.
 */
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Selector.Reactions
{
    public interface IGetReactionsBuilder : IFluentInterface
    {

        IEnumerable<ILineResult> GetBarsOnPlaneReactions();
        IEnumerable<ILineResult> GetBarOnPlaneReactions(IElementDefinition<IBarLocationMark> bar);
        IEnumerable<ILineResult> GetBarsIntersectingOnPlaneReactions();
        ILineResult GetBarIntersectingOnPlaneReaction(IElementDefinition<IBarLocationMark> bar);
        IEnumerable<ReactionShearLoad2D> GetShearEdgeConnectionReactions();
        IEnumerable<ReactionSegment2D> GetNormalAndShearEdgeConnectionReaction();
        IEnumerable<ReactionNormalLoad2D> GetAllNormalEdgeConnectionReactions();
        IEnumerable<ReactionShearLoad2D> GetAllShearEdgeConnectionReactions();
        IEnumerable<ILineLoad3D> GetAllShearEdgeConnectionReactionsOtherPlanes();
        IEnumerable<NormalLineLoad2D> GetAllNormalEdgeConnectionReactionsOtherPlanes();
        IEnumerable<IBarShellResult> GetAllBarShellResults();

        bool AnyBarForces();
        bool AnyBarMoments();
    }
}
