/*
 * Sorts one bar's axial forces by sign: a negative force goes as its magnitude to the compression
 * GuidValue, and a zero or positive force goes to the tension one, each tagged with its load
 * combination guid.
 */
using Common.Math;
using System;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    public class BarMaximumForce
    {
        public Guid ElementGuid { get; set; }
        public Common.Geometry.Point3D Location { get; set; }
        public GuidValue AbsoluteCompression { get; } = new GuidValue();
        public GuidValue AbsoluteTension { get; } = new GuidValue();

        public void AddForce(double force, Guid loadCombinationGuid)
        {
            if (force < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(force));
                return;
            }

            AbsoluteTension.GetMaximum(loadCombinationGuid, Math.Abs(force));
        }
    }
}
