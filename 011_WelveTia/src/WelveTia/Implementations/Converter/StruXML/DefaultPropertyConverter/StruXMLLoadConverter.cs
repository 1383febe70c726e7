/*
 * Translates StruXML load data into domain values: the load kind (force or moment), the numeric
 * value of a located load, and a test for values close to zero.
 */
using System;
using Domain.DataTransferObject.Enums;
using JetBrains.Annotations;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter
{
    public class StruXMLLoadConverter
    {
        [Pure]
        public LoadType ConvertLoadType(Force_load_type loadType)
        {
            switch (loadType)
            {
                case Force_load_type.Force:
                    return LoadType.Force;
                case Force_load_type.Moment:
                    return LoadType.Moment;
                // Any enum value other than Force or Moment throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
            }
        }

        [Pure]
        public double LoadValue([NotNull]Location_value locationValue)
        {
            if (locationValue == null) { throw new ArgumentNullException(nameof(locationValue)); }
            return locationValue.Val;
        }

        [Pure]
        public bool LoadIsApproximately0(double load)
        {
            // The tolerance is 1e-6 on the absolute value: 5e-7 and -5e-7 count as zero, but 1e-6
            // does not.
            return Math.Abs(load) < Math.Pow(10, -6);
        }
    }
}
