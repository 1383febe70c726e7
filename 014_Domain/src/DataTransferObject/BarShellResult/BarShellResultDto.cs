/*
 * Holds one force and moment result at a 3D point. It is keyed to a point connection and a load
 * combination, and links to one shell and to bars by Guid.
 */
using Common.Geometry;
using Domain.DataTransferObject.FEMResult;
using System;
using System.Collections.Generic;


namespace Domain.DataTransferObject.BarShellResult
{
    public class BarShellResultDto
    {
        public Guid Guid { get; set; }
        public Guid PointConnectionGuid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public ForceDto Force { get; set; }
        public ForceDto Moment { get; set; }
        public Guid ShellGuid { get; set; }
        /// <summary>
        /// Null until assigned, since nothing initialises it.
        /// </summary>
        public IEnumerable<Guid> BarGuids { get; set; }
        public Point3D Point { get; set; }
    }
}
