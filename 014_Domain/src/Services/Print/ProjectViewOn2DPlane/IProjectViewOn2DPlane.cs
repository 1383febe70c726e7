/*
 * Declares projection of one bar, together with a list of bars, onto a 2D view of the chosen
 * ViewType2D, bounded by a 3D box.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Print.ProjectViewOn2DPlane
{
    public interface IProjectViewOn2DPlane
    {
        void ProjectOn2DPlane(ViewType2D viewType, IElementDefinition<IBarMark> bar, List<IElementDefinition<IBarMark>> bars, BoundingBox3D surroundingBox);

    }
}
