/*
 * Fills a shell mark from its read information and from the element built for it, moving the
 * outline into the element's own frame. The common Guid, name and type are copied first. Then the
 * winding is reported to FixResultRotation, the geometry is built and shifted, the element's
 * placement is replaced, and the span direction is transformed.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;
using WelveTia;

namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells {
    public class CoverMarkConverter {
        private readonly ElementMarkConverter elementMarkConverter;
        private readonly ContourConverter     contourConverter;
        private readonly FixResultRotation    fixResultRotation;

        public CoverMarkConverter(ElementMarkConverter elementMarkConverter, ContourConverter contourConverter, FixResultRotation fixResultRotation) {
            this.elementMarkConverter = elementMarkConverter;
            this.contourConverter     = contourConverter;
            this.fixResultRotation    = fixResultRotation;
        }

        public void SetCoverMarkInformation<T>(T mark, ICoverMarkInformation coverMarkInformation, IElement element) where T : ICoverMark {
            elementMarkConverter.SetElementMarkInformation(mark, coverMarkInformation);

            // A copy is inverted, which leaves element.Quaternion as it was. This inverse is what
            // the contour, the placement and the span direction are transformed by.
            Quaternion quaternion = element.Quaternion.DeepCopy().Inverse();
            // Winding is recorded for every type except fictitious shells.
            if (mark.Type != ElementType.FictitiousShell) fixResultRotation.Error(element.Guid, contourConverter.IsClockwise(coverMarkInformation.GetGeometry(), quaternion));
            IGeometry              geometry        = contourConverter.GetGeometry(coverMarkInformation.GetGeometry(), quaternion);
            element.Placement = GetPlacementPoint3D(coverMarkInformation, quaternion);
            Point2D pointDifference = geometry.GetMinimumSizesXY();
            // GetPlacementPoint3D works out the same offset from a second build of the geometry,
            // so the new placement marks where this shifted origin lies.
            geometry.Subtract(pointDifference);
            mark.Geometry         = geometry;
            mark.SpanDirection    = (Point2D) coverMarkInformation.GetSpanDirection()?.TransformPoint(quaternion);
        }

        private Point3D GetPlacementPoint3D(ICoverMarkInformation coverMarkInformation, Quaternion quaternion) {
            Point3D pointOnPlane = coverMarkInformation.GetPointOnPlane();
            Point3D transformedPoint = new Point3D(pointOnPlane.X, pointOnPlane.Y, pointOnPlane.Z);
            transformedPoint.TransformPoint(quaternion);

            Point2D  pointDifferenceXY = contourConverter.GetGeometry(coverMarkInformation.GetGeometry(), quaternion).GetMinimumSizesXY();
            // The offset's X and Y are paired with the transformed plane point's Z, then
            // transformed by the inverse of quaternion. Since quaternion is already the inverse of
            // the element's rotation, this undoes the first inversion.
            Point3D pointDifference   = new Point3D(pointDifferenceXY.X, pointDifferenceXY.Y, transformedPoint.Z);
            pointDifference.TransformPoint(quaternion.DeepCopy().Inverse());
            
            return pointDifference;
        }
    }
}
