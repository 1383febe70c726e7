/*
 * A multi-leader starts at its arrow head, given either as coordinates or relative to a name. Both
 * forms lead to IArrowMultiLeaderBuilder.
 */
using FluentPDF.Canvas.Shape;
using FluentPDF.Common;
using iText.Layout.Element;

namespace FluentPDF.Canvas.Content.MultiLeader
{
    public interface IArrowHeadLocation
    {
        IArrowMultiLeaderBuilder ArrowHeadLocation(double x, double y);
        IRelativeToName<IArrowMultiLeaderBuilder> ArrowHeadLocation();
    }
}
