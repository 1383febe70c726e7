namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Common.Geometry;
    using global::Domain.Models.Dimension.ElementDefinition;
    using global::Domain.Models.Dimension.Mark.Panels;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

    /// <summary>
    /// Represents a converter for panel marks.
    /// </summary>
    public class PanelMarkConverter
    {
        private readonly ContourConverter contourConverter;
        private readonly SlabMarkConverter slabMarkConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelMarkConverter"/> class.
        /// </summary>
        /// <param name="contourConverter">The contour converter.</param>
        /// <param name="slabMarkConverter">The slab mark converter.</param>
        public PanelMarkConverter(ContourConverter contourConverter, SlabMarkConverter slabMarkConverter)
        {
            this.contourConverter = contourConverter;
            this.slabMarkConverter = slabMarkConverter;
        }

        /// <summary>
        /// Sets the panel mark.
        /// </summary>
        /// <typeparam name="T">The type of the panel mark.</typeparam>
        /// <param name="mark">The panel mark object to set.</param>
        /// <param name="panelMarkInformation">The panel mark information.</param>
        /// <param name="element">The element object.</param>
        public void SetPanelMark<T>(T mark, IPanelMarkInformation panelMarkInformation, IElement element)
            where T : IPanelMark
        {
            this.slabMarkConverter.SetSlabInformation(mark, panelMarkInformation, element);
            // Runs after SetSlabInformation, so the mark already holds its cover geometry and slab
            // data when the internal panels are added.
            mark.InternalPanels = this.GetPhysicalAlignmentAndThickness(panelMarkInformation, element);

            // First the direction must be transformed, then inverted (the opposite order of the element). The complicated solution follows.
            Point3D vec = panelMarkInformation.GetSpanDirection()?.TransformPoint(element.Quaternion.DeepCopy().Inverse());
            // Switching on the null test lets a single statement handle the missing direction and
            // the two sign cases.
            switch (vec is null)
            {
                // The direction is normalised so Y + Z is never negative, making opposite input
                // directions give the same 2D span. For example, (1, -2, 0) becomes (-1, 2) and
                // (1, 2, 0) stays (1, 2).
                case false when vec.Y + vec.Z >= 0:
                    {
                        mark.SpanDirection = new Point2D(vec.X, vec.Y);
                        break;
                    }
                case false:
                    {
                        // Both components are negated together, so the direction keeps its line
                        // and only its sense flips.
                        mark.SpanDirection = new Point2D(-vec.X, -vec.Y);
                        break;
                    }
                default:
                    {
                        // A missing span direction is kept as null rather than a zero vector.
                        mark.SpanDirection = null;
                        break;
                    }
            }

            string sectionGuid = panelMarkInformation.GetComplexSection();
            // Both null and empty section strings map to no section; any other malformed text
            // throws in the Guid constructor.
            mark.SectionGuid = string.IsNullOrEmpty(sectionGuid) ? (Guid?)null : new Guid(sectionGuid);
            mark.Gap = panelMarkInformation.GetGap();
            mark.Orthotropy = panelMarkInformation.GetOrthotropy();

            // Convert location information to local coordinates
            Point3D loc = panelMarkInformation.GetAnchorPoint();
            if (loc != null)
            {
                // The Point2D cast keeps the Point3D, so the whole offset from the placement is
                // rotated before its planar part is taken. When the anchor point is missing,
                // AnchorPoint keeps its previous value.
                Point3D v = ((Point2D)loc.DeepCopy().Subtract(element.Placement)).Rotate(element.Quaternion.DeepCopy().Inverse());
                mark.AnchorPoint = new Point2D(v.X, v.Y);
            }

            mark.PanelName = panelMarkInformation.GetPanelName();
            mark.InSituFabricated = panelMarkInformation.GetInSituFabricated();

            mark.PanelWidth = panelMarkInformation.GetPanelWidth();
        }

        private IEnumerable<IInternalPanel> GetPhysicalAlignmentAndThickness(IPanelMarkInformation panelMarkInformation, IElement element)
        {
            // With no internal panels an empty list is returned, never null, so callers can
            // enumerate the result directly.
            if (panelMarkInformation.GetInternalPanels() == null)
            {
                return new List<InternalPanel>();
            }

            var quaternion = element.Quaternion.DeepCopy().Inverse();
            // The minimum X and Y of the outer contour are subtracted from every internal panel,
            // so internal geometry is measured from the panel's own lower-left corner. For
            // example, an outer minimum of (100, 50) moves an internal vertex at (300, 80) to
            // (200, 30).
            var anchorPoint = this.contourConverter.GetGeometry(panelMarkInformation.GetGeometry(), quaternion).GetMinimumSizesXY();
            // ToList evaluates the result immediately, so the contour conversion and Guid parsing
            // run here, and a bad Guid throws during this call.
            return panelMarkInformation.GetInternalPanels()
                .Select(x => new InternalPanel
                {
                    Geometry = this.contourConverter.GetGeometry(x.Region.Contour, quaternion).Subtract(anchorPoint),
                    Guid = new Guid(x.Guid),
                }).ToList();
        }
    }
}
