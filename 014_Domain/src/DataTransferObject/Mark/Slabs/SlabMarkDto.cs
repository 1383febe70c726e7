/*
 * Adds a material Guid to a cover mark, and panel marks build on it.
 */
using Common.DataModels;
using Domain.DataTransferObject.Mark.Covers;
using System;

namespace Domain.DataTransferObject.Mark.Slabs
{
    public class SlabMarkDto : CoverMarkDto
    {
        public Guid Material { get; set; }
    }
}
