/*
 * Answers section questions for bar marks: the section materials at the start and end, their
 * areas, minimum and maximum areas, an average weight, a center of gravity, and 3D geometry. The
 * geometry comes as line segments grouped per section material, or as faces for the ends and the
 * body. The section and area queries come in pairs taking either a Guid or the IBarMark, while the
 * geometry queries need the element definition.
 */
using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    public interface IBarSectionService
    {
        /// <summary>
        /// Returns a sequence of ISectionMaterial links rather than one, so a bar end can refer to
        /// more than one section-material pair.
        /// </summary>
        IEnumerable<ISectionMaterial> GetStartSection(System.Guid markBarGuid);

        IEnumerable<ISectionMaterial> GetStartSection(IBarMark bar);

        IEnumerable<ISectionMaterial> GetEndSection(System.Guid markBarGuid);

        IEnumerable<ISectionMaterial> GetEndSection(IBarMark bar);

        double GetStartSectionArea(System.Guid markBarGuid);

        double GetStartSectionArea(IBarMark bar);

        double GetEndSectionArea(System.Guid markBarGuid);

        double GetEndSectionArea(IBarMark bar);

        double GetMaximumSectionArea(System.Guid markBarGuid);

        double GetMaximumSectionArea(IBarMark bar);

        double GetMinimumSectionArea(System.Guid markBarGuid);

        double GetMinimumSectionArea(IBarMark bar);

        double GetAverageWeightSections(IBarMark bar);

        double GetCenterOfGravityScalar(IBarMark bar);

        /// <summary>
        /// The dictionary is keyed by ISectionMaterial, so key lookups rely on how that type
        /// implements equality and hashing.
        /// </summary>
        Dictionary<ISectionMaterial, List<LineSegment3D>> GetStartSection3DLineSegments(IElementDefinition<IBarMark> bar);

        Dictionary<ISectionMaterial, List<LineSegment3D>> GetEndSection3DLineSegments(IElementDefinition<IBarMark> bar);

        IEnumerable<Face3D> GetStartSectionFaces(IElementDefinition<IBarMark> bar);

        IEnumerable<Face3D> GetEndSectionFaces(IElementDefinition<IBarMark> bar);

        IEnumerable<Face3D> GetBodyFaces(IElementDefinition<IBarMark> bar);
    }
}
