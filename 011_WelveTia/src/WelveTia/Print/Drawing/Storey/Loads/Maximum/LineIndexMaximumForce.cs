/*
 * Splits a line load's start and end values by sign into compression and tension GuidValues kept
 * for one line index. Each value is passed to GetMaximum together with the load combination guid,
 * with negative values turned into their magnitude.
 */
using Common.Math;
using Domain.Models.Dimension.Loads.LineLoad;
using System;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    public class LineIndexMaximumForce
    {
        public GuidValue AbsoluteCompression { get; } = new GuidValue();
        public GuidValue AbsoluteTension { get; } = new GuidValue();
        public int LineIndex { get; set; }

        /// <summary>
        /// Start and end are checked separately, so a load that changes sign along the line can
        /// feed both compression and tension in one call. A value of exactly zero goes to tension.
        /// </summary>
        public void AddForce(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            AddStartValue(lineLoad3D, loadCombinationGuid);
            AddEndValue(lineLoad3D, loadCombinationGuid);
        }

        private void AddStartValue(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            if (lineLoad3D.StartValue < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(lineLoad3D.StartValue));
                return;
            }

            AbsoluteTension.GetMaximum(loadCombinationGuid, lineLoad3D.StartValue);
        }

        private void AddEndValue(ILineLoad3D lineLoad3D, Guid loadCombinationGuid)
        {
            if (lineLoad3D.EndValue < 0)
            {
                AbsoluteCompression.GetMaximum(loadCombinationGuid, Math.Abs(lineLoad3D.EndValue));
                return;
            }

            AbsoluteTension.GetMaximum(loadCombinationGuid, lineLoad3D.EndValue);
        }
    }
}
