namespace FluentPDF.Common.PointBuilder
{
    /// <summary>
    /// A point given absolutely or relative to another object, then back to its builder.
    /// </summary>
    public interface IPointBuilder<out TBuilder> : IInsertionPointBuilder<TBuilder>, IRelativeToName<TBuilder>,
        ILocationOffsetBuilder<TBuilder>
    {
    }
}
