/*
 * Picks a location reference (a named build reference, the last object or the canvas), then moves
 * on to an offset builder.
 */
namespace FluentPDF.Common
{
    public interface IRelativeToName<out TBuilder>
    {
        ILocationOffsetBuilder<TBuilder> RelativeToBuildReference(string buildReferenceName);
        ILocationOffsetBuilder<TBuilder> RelativeToLast();
        ILocationOffsetBuilder<TBuilder> RelativeToCanvas();
    }
}
