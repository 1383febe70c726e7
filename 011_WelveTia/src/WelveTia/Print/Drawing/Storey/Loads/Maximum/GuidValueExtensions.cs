using System;
using Common.Math;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    /// <summary>
    /// Keeps the running maximum of a result together with the Guid of what gave it.
    /// </summary>
    public static class GuidValueExtensions
    {
        /// <summary>
        /// Takes the value and its Guid when the value is larger than the one held; an equal or
        /// smaller value leaves the held pair as it is.
        /// </summary>
        public static void GetMaximum(this GuidValue guidValue, Guid guid, double value)
        {
            if (value <= guidValue.Value)
            {
                return;
            }

            guidValue.Guid = guid;
            guidValue.Value = value;
        }
    }
}
