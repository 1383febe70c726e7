namespace FluentPDF.Canvas.Shape.Path.Curve
{
    /// <summary>
    /// A cubic Bézier segment of a path, drawn from the current point through two control points
    /// to its end point.
    /// </summary>
    internal interface ICurveToBuilder : IPathCommand
    {
    }

    /// <summary>
    /// A Bézier segment with one control point (the first one standing for both), from its start
    /// point to its end point.
    /// </summary>
    internal interface ICurveFromToBuilder : IPathCommand
    {
    }

    /// <summary>
    /// The start of a Bézier segment: its first control point, or its second one where the first
    /// is the current point.
    /// </summary>
    public interface IBeginCurveToBuilder : IBezierPoint1Builder<IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>>,
        IBezierPoint2Builder<IBezierPoint3Builder<IPathBuilder>>
    {
    }
}
