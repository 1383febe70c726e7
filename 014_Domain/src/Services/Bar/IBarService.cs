/*
 * Derives bar properties from bar marks: materials, start and end sections, dead loads, and
 * geometry in a plane given by a Quaternion, such as bounding boxes and visible contours. It also
 * builds a contour for fictitious bars and the section where a rotated bar intersects a plane.
 */
using Common.Geometry;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;
using System.Collections.Generic;

namespace Domain.Services.Bar
{
    /// <summary>
    /// Class to calculate properties from bars, beams etc ..
    /// </summary>
    public interface IBarService
    {
        IEnumerable<IMaterial> GetMaterials(IBarMark bar);

        IEnumerable<ISection> GetStartSections(IBarMark bar);

        IEnumerable<ISection> GetEndSections(IBarMark bar);

        IEnumerable<ILineLoad3D> GetDeadLoads(IElementDefinition<IBarMark> bar);

        /// <summary>
        /// The 2D box is taken in the frame of the given plane quaternion, while
        /// GetBarBoundingBox3D needs no rotation.
        /// </summary>
        BoundingBox2D GetBarBoundingBox(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion);

        IEnumerable<ContourWithMaterial> GetVisibleBarContours(IElementDefinition<IBarMark> bar,
            Quaternion planeQuaternion);

        IContour GetFictitiousBarContour(IElementDefinition<IFictitiousBarMark> fictitiousBar, Quaternion planeQuaternion);

        /// <summary>
        /// Takes the section Guid, the bar's physical alignment as a Point2D, the bar's own
        /// rotation and the plane's rotation, and returns the section for that plane.
        /// </summary>
        ISection GetRotatedBarIntersectingPlaneSection(System.Guid sectionGuid, Point2D physicalAlignment,
            Quaternion barQuaternion, Quaternion plane);

        BoundingBox3D GetBarBoundingBox3D(IElementDefinition<IBarMark> elementDefinition);
    }
}
