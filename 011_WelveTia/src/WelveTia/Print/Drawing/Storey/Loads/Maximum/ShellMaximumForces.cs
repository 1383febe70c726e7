/*
 * Groups line loads by the shell element they are assigned to, creating one ShellMaximumForce per
 * element the first time it appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    public class ShellMaximumForces
    {
        private readonly List<ShellMaximumForce> forces = new List<ShellMaximumForce>();
        
        public void AddForce(ILineLoad3D lineLoad3D, int lineIndex, Guid loadCombinationGuid)
        {
            // A linear search keyed on the load's assigned element, so each element has at most
            // one entry.
            var shellMaximumForce =
                forces.FirstOrDefault(x => x.ElementGuid == lineLoad3D.AssignedToElementGuid);
            if (shellMaximumForce != null)
            {
                shellMaximumForce.AddForce(lineLoad3D, lineIndex, loadCombinationGuid);
            }
            else
            {
                var newShellMaximumForce = new ShellMaximumForce
                    {ElementGuid = lineLoad3D.AssignedToElementGuid};
                newShellMaximumForce.AddForce(lineLoad3D, lineIndex, loadCombinationGuid);
                forces.Add(newShellMaximumForce);
            }
        }

        /// <summary>
        /// Returns null for an element that has never received a force.
        /// </summary>
        public ShellMaximumForce GetShellMaximumForce(Guid elementGuid)
        {
            return forces.FirstOrDefault(x => x.ElementGuid == elementGuid);
        }
    }
}
