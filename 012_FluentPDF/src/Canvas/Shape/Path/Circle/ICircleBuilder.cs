namespace FluentPDF.Canvas.Shape.Path.Circle
{
    /// <summary>
    /// A circle of a path: centre, then radius.
    /// </summary>
    public interface ICircleBuilder : ICenterBuilder<IRadiusBuilder<IPathBuilder>>, IRadiusBuilder<IPathBuilder>
    {
    }
}
