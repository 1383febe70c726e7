using Common.DataModels;
using System;
using System.Collections.Generic;
using Point2D = Common.Geometry.Point2D;

namespace Domain.DataTransferObject.Mark.Panels
{
    public class InternalPanelDto
    {
        public Guid Guid { get; set; }
        public GeometryParts.GeometryDto Geometry { get; set; }
    }

    /// <summary>
    /// A slab mark for panels. It inherits geometry, thickness, span direction and the material
    /// reference, and adds the panel layout.
    /// </summary>
    public class PanelMarkDto : Slabs.SlabMarkDto
    {
        /// <summary>
        /// Redeclares the SpanDirection inherited from CoverMarkDto and stores it in the base
        /// property, so code holding a CoverMarkDto reference reads the same value.
        /// </summary>
        public new Point2D SpanDirection { get => base.SpanDirection; set => base.SpanDirection = value; }
        public IEnumerable<InternalPanelDto> InternalPanels { get; set; }
        /// <summary>
        /// Defaults to 1, so a panel mark built without setting it keeps the same value in both
        /// directions.
        /// </summary>
        public double Orthotropy { get; set; } = 1;
        /// <summary>
        /// Nullable, so a panel mark may have no section at all; check for null before looking one
        /// up.
        /// </summary>
        public Guid? SectionGuid { get; set; }
        public double Gap { get; set; }
        /// <summary>
        /// Defaults to 1.50 when not set; Gap is kept separately and is not added in here.
        /// </summary>
        public double PanelWidth { get; set; } = 1.50d;
        public Point2D AnchorPoint { get; set; }
        public String PanelName { get; set; }
        public Boolean InSituFabricated { get; set; }
    }
}
