using System.Collections.Generic;
using Common.Implementations.Builders;
using Common.Interfaces;

namespace Common.Geometry
{
    /// <summary>
    /// Counts the hit of a single-intersection calculator: 1 when it finds a point, 0 when it
    /// gives null.
    /// </summary>
    internal sealed class CalculateToleranceCounter<T> : ICalculate<int> where T : class
    {
        private readonly ICalculate<T> calculator;

        public CalculateToleranceCounter(ICalculate<T> calculator)
        {
            this.calculator = calculator;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder() => new ToleranceBuilder<int>(this);

        public int Calculate(double tolerance)
        {
            return calculator.Calculate(tolerance) == null ? 0 : 1;
        }
    }

    /// <summary>
    /// Counts the points a list calculator finds; a null list counts as none.
    /// </summary>
    internal sealed class CalculateListToleranceCounter<T> : ICalculate<int>
    {
        private readonly ICalculate<IList<T>> calculator;

        public CalculateListToleranceCounter(ICalculate<IList<T>> calculator)
        {
            this.calculator = calculator;
        }

        public IToleranceBuilder<int> InitializeToleranceBuilder() => new ToleranceBuilder<int>(this);

        public int Calculate(double tolerance)
        {
            return calculator.Calculate(tolerance)?.Count ?? 0;
        }
    }
}
