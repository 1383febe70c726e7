/*
 * Extends the cover mark with a material referenced by Guid.
 */
using System;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Models.Dimension.Mark.Slabs
{
    public interface ISlabMark : ICoverMark
    {
        Guid Material { get; set; }
    }
}
