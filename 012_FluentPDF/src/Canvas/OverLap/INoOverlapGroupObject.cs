/*
 * Exposes the no-overlap group builder as a property, and IMultiLeaderBuilder includes it.
 */
using FluentPDF.Common;
using iText.Kernel.Pdf.Annot;

namespace FluentPDF.Canvas.OverLap
{
    public interface INoOverlapGroupObject<out TBuilder> 
    {
        INoOverlapGroupBuilder<TBuilder> NoOverLapGroupBuilder { get; }
    }
}
