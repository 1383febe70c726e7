/*
 * Fills the slab-specific parts of a mark on top of the shared cover data, which is applied first.
 * It then sets thickness, a single physical alignment offset and the material. The offset comes
 * from the vertical alignment, which may be mirrored depending on the winding of the outer contour
 * and the element type, and then from half the thickness. GetAlignment reads mark.Geometry and
 * mark.Type, so it relies on the cover step having run on the same mark.
 */
namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells
{
    using System;
    using System.Collections.Generic;
    using global::Common.Geometry;
    using global::Domain.DataTransferObject.Enums;
    using global::Domain.Models.Dimension.ElementDefinition;
    using global::Domain.Models.Dimension.GeometryParts;
    using global::Domain.Models.Dimension.Mark.Covers;
    using global::Domain.Models.Dimension.Mark.Slabs;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;
    using PribeDex.Interop.StruXml.Data;
    using IO = global::Domain.File.IO;

    /// <summary>
    /// Represents a converter for slab marks.
    /// </summary>
    public class SlabMarkConverter
    {
        private readonly CoverMarkConverter coverMarkConverter;
        private readonly MaterialMarkConverter materialMarkConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SlabMarkConverter"/> class.
        /// </summary>
        /// <param name="coverMarkConverter">The cover mark converter.</param>
        /// <param name="materialMarkConverter">The material mark converter.</param>
        public SlabMarkConverter(CoverMarkConverter coverMarkConverter, MaterialMarkConverter materialMarkConverter)
        {
            this.coverMarkConverter = coverMarkConverter;
            this.materialMarkConverter = materialMarkConverter;
        }

        /// <summary>
        /// Sets the slab information.
        /// </summary>
        /// <param name="mark">The slab mark.</param>
        /// <param name="coverMarkInformation">The slab mark information.</param>
        /// <param name="element">The element.</param>
        /// <typeparam name="T">The slab mark type.</typeparam>
        public void SetSlabInformation<T>(T mark, ISlabMarkInformation coverMarkInformation, IElement element)
            where T : ISlabMark
        {
            this.coverMarkConverter.SetCoverMarkInformation(mark, coverMarkInformation, element);
            mark.Thickness = coverMarkInformation.GetThickness();
            // Uses the thickness from the information object, not the value just stored on the
            // mark, though both come from GetThickness.
            mark.PhysicalAlignment = SlabMarkConverter.GetPhysicalAlignmentAndThickness(mark, coverMarkInformation);
            this.materialMarkConverter.SetMaterialInformation(mark, coverMarkInformation);
        }

        private static IEnumerable<Point2D> GetPhysicalAlignmentAndThickness(ICoverMark mark, ISlabMarkInformation coverMarkInformation)
        {
            Ver_align a = SlabMarkConverter.GetAlignment(mark, coverMarkInformation);
            // Slabs carry one offset, unlike bars, which carry one per end.
            return new List<Point2D> { SlabMarkConverter.PhysicalAlignEdges(a, coverMarkInformation.GetThickness()) };
        }

        private static Ver_align GetAlignment(ICoverMark mark, ISlabMarkInformation coverMarkInformation)
        {
            // ProfiledPlate marks flip when the outer contour is counterclockwise; every other
            // type flips when it is clockwise.
            bool flip = !mark.Geometry.OuterGeometry.Clockwise();
            if (mark.Type != ElementType.ProfiledPlate)
            {
                flip = !flip;
            }

            if (flip)
            {
                switch (coverMarkInformation.GetAlignment())
                {
                    case Ver_align.Top:
                        return Ver_align.Bottom;
                    case Ver_align.Center:
                        return Ver_align.Center;
                    case Ver_align.Bottom:
                        return Ver_align.Top;
                    default:
                        // When flipping, any alignment outside Top, Center and Bottom throws here.
                        // Unflipped, it reaches PhysicalAlignEdges, which also throws.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return coverMarkInformation.GetAlignment();
        }

        /// <summary>
        /// X is always 0 and Y is a vertical shift. For thickness 0.2, Bottom gives (0, 0.1),
        /// Center (0, 0) and Top (0, -0.1).
        /// </summary>
        private static Point2D PhysicalAlignEdges(Ver_align alignment, double thickness)
        {
            switch (alignment)
            {
                case Ver_align.Bottom:
                    return new Point2D(0, thickness / 2);
                case Ver_align.Center:
                    return new Point2D(0, 0);
                case Ver_align.Top:
                    return new Point2D(0, -thickness / 2);
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }
    }
}
