namespace Common.Math
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Interfaces.Math;

    /// <summary>
    /// Collects values with their Guids and gives the extremes: the largest and smallest value, and
    /// the values largest and smallest in size. With nothing added each extreme is a zero value
    /// with an empty Guid (the callers read its value); of equal values the first added is given.
    /// </summary>
    public class MinMaxGuid : IMinMax<GuidValue>
    {
        private readonly List<GuidValue> values = new List<GuidValue>();

        public MinMaxGuid Add(GuidValue value)
        {
            values.Add(value);
            return this;
        }

        public GuidValue GetMaximum() => values.OrderByDescending(x => x.Value).FirstOrDefault(new GuidValue());

        public GuidValue GetMinimum() => values.OrderBy(x => x.Value).FirstOrDefault(new GuidValue());

        public GuidValue GetAbsoluteMinimum() => values.OrderBy(x => System.Math.Abs(x.Value)).FirstOrDefault(new GuidValue());

        public GuidValue GetAbsoluteMaximum() => values.OrderByDescending(x => System.Math.Abs(x.Value)).FirstOrDefault(new GuidValue());
    }
}
