/*
 * Picks how member layers combine, mirroring the OCGVisibilityPolicy and VisibilityExpression
 * members, then moves on to listing layers.
 */
using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Layer.Membership
{
    public interface ILayerMembershipBuilder
    {
        IAddLayerBuilder AllOn();

        IAddLayerBuilder AllOff();

        IAddLayerBuilder AnyOn();

        IAddLayerBuilder AnyOff();

        IAddLayerBuilder And();

        IAddLayerBuilder Or();

        IAddLayerBuilder Not();
    }
}
