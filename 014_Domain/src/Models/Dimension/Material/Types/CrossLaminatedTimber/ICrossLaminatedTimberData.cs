/*
 * Base for cross laminated timber records; it links each record to its material by Guid.
 */
using System;

namespace Domain.Models.Dimension.Material.Types.CrossLaminatedTimber
{
    public interface ICrossLaminatedTimberData : IModel
    {
        Guid GuidCrossLaminatedMaterial { get; set; }
    }
}
