/*
 * Base for orthotropic shell records; it links each record to its material by Guid.
 */
using System;

namespace Domain.Models.Dimension.Material.Types.OrthotropicShell
{
    public interface IOrthotropicShellData : IModel
    {
        Guid GuidOrthotropicShellMaterial { get; set; }
    }
}
