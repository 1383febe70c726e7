namespace Common.Math
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Interfaces.Math;

    /// <summary>
    /// Collects values with their Guids and gives the extremes: the largest and smallest value, and
    /// the values largest and smallest in size. With nothing added each extreme is null; of equal
    /// values the first added is given.
    /// </summary>
    public class MinMaxGuid : IMinMax<GuidValue>
    {
        private readonly List<GuidValue> values = new List<GuidValue>();

        public MinMaxGuid Add(GuidValue value)
        {
            values.Add(value);
            return this;
        }

        public GuidValue GetMaximum() => values.OrderByDescending(x => x.Value).FirstOrDefault();

        public GuidValue GetMinimum() => values.OrderBy(x => x.Value).FirstOrDefault();

        public GuidValue GetAbsoluteMinimum() => values.OrderBy(x => System.Math.Abs(x.Value)).FirstOrDefault();

        public GuidValue GetAbsoluteMaximum() => values.OrderByDescending(x => System.Math.Abs(x.Value)).FirstOrDefault();
    }
}
