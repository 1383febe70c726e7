using System;
using System.Collections.Generic;
using System.Linq;
using Common.Math;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    /// <summary>
    /// Collects the line loads of one shell element, grouped by line index, and picks the largest
    /// tension and compression over all its lines.
    /// </summary>
    public class ShellMaximumForce
    {
        public Guid ElementGuid { get; set; }
        public IList<LineIndexMaximumForce> LineValues { get; }= new List<LineIndexMaximumForce>();
        
        /// <summary>
        /// Adds to an existing group for this line index, or creates one on first use. Each index
        /// therefore appears at most once.
        /// </summary>
        public void AddForce(ILineLoad3D lineLoad3D, int lineIndex, Guid loadCombinationGuid)
        {
            var values = LineValues.FirstOrDefault(x => x.LineIndex == lineIndex);
            if (values != null)
            {
                values.AddForce(lineLoad3D, loadCombinationGuid);
            }
            else
            {
                var lineMaximumForce = new LineIndexMaximumForce {LineIndex = lineIndex};
                lineMaximumForce.AddForce(lineLoad3D, loadCombinationGuid);
                LineValues.Add(lineMaximumForce);
            }
        }

        /// <summary>
        /// Compares the lines' absolute tension values using GuidValue's own ordering. The winning
        /// value keeps the Guid of its load combination.
        /// </summary>
        public GuidValue MaximumTension()
        {
            return LineValues.Max(z => z.AbsoluteTension);
        }
        
        public GuidValue MaximumCompression()
        {
            return LineValues.Max(z => z.AbsoluteCompression);
        }
    }
}
