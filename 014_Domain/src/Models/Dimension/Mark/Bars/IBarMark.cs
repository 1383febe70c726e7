/*
 * Extends the bar location mark with a physical alignment, a section type, start and end sections
 * referenced by Guid, and sequences of tension and compression plastic limits.
 * ILineSegment2DExtension is listed again, although IBarLocationMark already inherits it.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Interfaces;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Section;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Mark.Bars
{
    public interface IBarMark : IPhysicalAlignment, IBarLocationMark, ILineSegment2DExtension
    {
        SectionType SectionType { get; set; }
        /// <summary>
        /// Sections are held as Guids, not as objects, so reaching the section data takes a
        /// separate lookup by identifier.
        /// </summary>
        Guid StartSection { get; set; }
        Guid EndSection { get; set; }
        IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; }
        IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; }
    }
}
