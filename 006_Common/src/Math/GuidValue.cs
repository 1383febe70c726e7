namespace Common.Math
{
    using System;

    /// <summary>
    /// A result value together with the Guid of what gave it (for example a load combination).
    /// </summary>
    public class GuidValue
    {
        public GuidValue()
        {
        }

        public GuidValue(Guid guid, double value)
        {
            Guid = guid;
            Value = value;
        }

        public Guid Guid { get; set; }

        public double Value { get; set; }
    }
}
