/*
 * Extends the slab mark with internal panels, an optional section Guid, a gap, an orthotropy
 * factor, an anchor point, a panel name, an in-situ flag and a panel width. The geometries this
 * mark reports are those of its internal panels, not its own Geometry. Because of that, the base
 * slab lookups that search GetGeometries find edges in the internal panels. ConvertToDto hides the
 * slab version with new, so a call through a SlabMark reference produces the slab-only DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Mark.Panels;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;

namespace Domain.Models.Dimension.Mark.Panels
{
    /// <inheritdoc cref="IPanelMark"/>
    public class PanelMark : SlabMark, IPanelMark, IDto<PanelMarkDto>
    {
        /// <summary>
        /// Defaults to 1 only for marks made with the parameterless constructor. The DTO
        /// constructor and DeepCopy overwrite it.
        /// </summary>
        public double Orthotropy { get; set; } = 1;

        public PanelMark()
        {
        }

        public PanelMark(PanelMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Thickness = dto.Thickness;
            Material = dto.Material;
            PhysicalAlignment = dto.PhysicalAlignment;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
            SpanDirection = dto.SpanDirection;

            // The InternalPanel objects are built once here, so changes made to them are kept.
            InternalPanels = dto.InternalPanels
                                .Select(geometryDto => new InternalPanel(geometryDto))
                                .ToList();

            SectionGuid = dto.SectionGuid;
            Gap = dto.Gap;
            Orthotropy = dto.Orthotropy;
            AnchorPoint = dto.AnchorPoint;
            PanelName = dto.PanelName;
            InSituFabricated = dto.InSituFabricated;
            PanelWidth = dto.PanelWidth;
        }

        /// <summary>
        /// Stays null after the parameterless constructor, and GetGeometries, GetInternalGuids,
        /// DeepCopy and ConvertToDto all enumerate it. It must therefore be set before any of those
        /// are called.
        /// </summary>
        public IEnumerable<IInternalPanel> InternalPanels { get; set; }
        public Guid? SectionGuid { get; set; }
        public double Gap { get; set; }
        public Point2D AnchorPoint { get; set; }
        public string PanelName { get; set; }
        public bool InSituFabricated { get; set; }
        public double PanelWidth { get; set; }

        /// <inheritdoc />
        public override IEnumerable<IGeometry> GetGeometries()
        {
            // The mark's own Geometry is left out. The result holds only the internal panel
            // geometries, in panel order, so an empty panel list gives an empty result.
            List<IGeometry> result = new List<IGeometry>();
            result.AddRange(InternalPanels.Select(x => x.Geometry));

            return result;
        }

        /// <inheritdoc />
        public override IEnumerable<Guid> GetInternalGuids()
        {
            // Returns a lazy sequence, so each enumeration reflects whatever InternalPanels holds
            // at that moment.
            return InternalPanels
                   .Select(x => x.Guid);
        }

        public override T DeepCopy<T>()
        {
            // Geometry, PhysicalAlignment and InternalPanels must be non-null, since they are
            // copied without null checks. SpanDirection and AnchorPoint may be null and remain
            // null.
            return (T)(object)new PanelMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Thickness = Thickness,
                Material = Material,
                PhysicalAlignment = PhysicalAlignment
                                    .ToList()
                                    .ConvertAll(point2D => point2D.DeepCopy()),
                Geometry = Geometry.DeepCopy(),
                IsStabilizingElement = IsStabilizingElement,
                SpanDirection = SpanDirection?.DeepCopy(),
                InternalPanels = InternalPanels.Select(geometry => geometry.DeepCopy()).ToList(),
                SectionGuid = SectionGuid,
                Gap = Gap,
                Orthotropy = Orthotropy,
                AnchorPoint = AnchorPoint?.DeepCopy(),
                PanelName = PanelName,
                InSituFabricated = InSituFabricated,
                PanelWidth = PanelWidth
            };
        }

        public new PanelMarkDto ConvertToDto()
        {
            return new PanelMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto(),
                Thickness = Thickness,
                Material = Material,
                PhysicalAlignment = PhysicalAlignment,
                SpanDirection = SpanDirection,
                InternalPanels = InternalPanels.Select(x => ((InternalPanel)x).ConvertToDto()).ToList(),
                SectionGuid = SectionGuid,
                Gap = Gap,
                Orthotropy = Orthotropy,
                AnchorPoint = AnchorPoint,
                PanelName = PanelName,
                InSituFabricated = InSituFabricated,
                PanelWidth = PanelWidth
            };
        }
    }
}
