/*
 * Declares a line segment intersection query that runs directly with a tolerance, or can first be
 * switched to include or only return parallel intersections.
 */
namespace Common.Geometry.Intersection
{
    using global::Common.Implementations.Builders;
    using global::Common.Interfaces;

    public interface ILineSegmentToleranceBuilder<out TReturn, out TReturnIncludeParallel> : ICalculate<TReturn>, IToleranceBuilder<TReturn>
    {
        IToleranceBuilder<TReturnIncludeParallel> IncludeParallelIntersections();
        IToleranceBuilder<TReturnIncludeParallel> OnlyParallelIntersections();
    }
}
