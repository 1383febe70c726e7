/*
 * Sets where the leader text lands, by coordinates or relative to a name, or sets a minimum
 * distance to the arrow head. Each path leads to IMultiLeaderBuilder.
 */
using FluentPDF.Common;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface ITextLandingPosition
    {
        IMultiLeaderBuilder TextLandingPosition(double x, double y);
        IRelativeToName<IMultiLeaderBuilder> TextLandingPosition();
        IMultiLeaderBuilder MinimumDistanceToArrowHead(double minimumDistance);
    }
}
