/*
 * Result at a bar-shell point connection for one load combination: force and moment, the shell
 * Guid, the bar Guids and the point. It can be cloned, tested for any load and sign-switched into
 * a new IBarShellResult.
 */
using System;
using System.Collections.Generic;
using Common.FileManagement;
using Common.Geometry;
using Domain.Models.Dimension.FEMResult;

namespace Domain.Models.Dimension.BarShellResult
{
    public interface IBarShellResult : IModel, ICloneable<IBarShellResult>
    {
        Guid LoadCombinationGuid { get; set; }

        Guid PointConnectionGuid { get; set; }

        IForce Force { get; set; }

        IForce Moment { get; set; }

        Guid ShellGuid { get; set; }

        IEnumerable<Guid> BarGuids { get; set; }

        Point3D Point { get; set; }

        bool AnyLoad();

        IBarShellResult SwitchSign();
    }
}
