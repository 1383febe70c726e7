/*
 * Declares density and model lookup for an orthotropic shell material, both keyed by the material
 * Guid.
 */
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using System;

namespace Domain.Services.Material.OrthotropicShell
{
    public interface IOrthotropicShellService
    {
        double GetDensity(Guid materialGuid);
        IOrthotropicShell GetOrthotropicShell(Guid materialGuid);
    }
}
