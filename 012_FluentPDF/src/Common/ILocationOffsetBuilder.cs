namespace FluentPDF.Common
{
    /// <summary>
    /// A point placed relative to another object: offsets, then the corner of the object it is
    /// measured from.
    /// </summary>
    public interface ILocationOffsetBuilder<out TBuilder> : IOffsetBuilder<ILocationOffsetBuilder<TBuilder>>,
        IBoxPositionBuilder<TBuilder>
    {
    }
}
