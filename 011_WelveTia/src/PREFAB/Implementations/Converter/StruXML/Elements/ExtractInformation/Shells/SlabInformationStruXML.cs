/*
 * Presents a StruXML slab through the panel, slab and cover mark interfaces, reading most data
 * from its first slab part. The outline, element GUID, material, thickness, alignment and local
 * axes come from that part. The mark GUID, name and plate-or-wall type come from the slab itself,
 * so the element and mark identities can differ. Panel-specific queries return fixed defaults, the
 * same ones the cover adapter uses.
 */
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Domain.DataTransferObject.Enums;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells
{
    public class SlabInformationStruXML : IPanelMarkInformation, ISlabMarkInformation, ICoverMarkInformation, IElementMarkInformation
    {
        private readonly Slab_type slab;

        public SlabInformationStruXML(Slab_type slab)
        {
            this.slab = slab;
        }

        public List<Contour_type> GetGeometry()
        {
            // Only Slab_part[0] is read; any further parts are ignored, and an empty part
            // collection throws.
            return GetSlabPartType().Contour;
        }

        public Contour_type GetOuterGeometry()
        {
            return GetGeometry()[0];
        }

        public Guid GetElementGuid()
        {
            // The element GUID comes from the slab part while the mark GUID below comes from the
            // slab. For example, a slab whose part carries its own GUID yields two different Guid
            // values.
            return new Guid(GetSlabPartType().Guid);
        }
        public Guid GetMarkGuid()
        {
            return new Guid(slab.Guid);
        }

        public string GetName()
        {
            return slab.Name;
        }

        public ElementType GetElementType()
        {
            // Only PLATE and WALL map to domain types; any other slab type becomes
            // ElementType.Unknown.
            switch (slab.Type)
            {
                case Slabtype.PLATE: return ElementType.Plate;
                case Slabtype.WALL: return ElementType.Wall;
                default: return ElementType.Unknown;
            }
        }

        public string GetMaterialGuid()
        {
            return GetSlabPartType().Complex_material;
        }

        public double GetThickness()
        {
            // Thickness is the value of the first thickness entry; an empty Thickness collection
            // throws.
            return GetSlabPartType().Thickness[0].Val;
        }

        public Ver_align GetAlignment()
        {
            return GetSlabPartType().Alignment;
        }

        public Point3D GetPointOnPlane()
        {
            Edge_type edge = GetOuterGeometry().Edge.First();
            return new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);
        }

        public Point3D GetSpanDirection()
        {
            return null;
        }

        public Quaternion GetQuaternion()
        {
            // The local axes come from the first slab part, and x is passed to the builder before
            // y, as in the virtual-shell adapter.
            Point_type_3d localx = GetSlabPartType().Local_x;
            Point_type_3d localy = GetSlabPartType().Local_y;
            return Quaternion
                .NewQuaternion()
                .DictionX(localx.X, localx.Y, localx.Z)
                .DictionY(localy.X, localy.Y, localy.Z);
        }

        public List<Internal_panel_type> GetInternalPanels()
        {
            return new List<Internal_panel_type>();
        }

        public string GetComplexSection()
        {
            return null;
        }

        public double GetGap()
        {
            return 0;
        }

        public double GetOrthotropy()
        {
            return 1;
        }

        public Point3D GetAnchorPoint()
        {
            return null;
        }

        public string GetPanelName()
        {
            return null;
        }

        public bool GetInSituFabricated()
        {
            return false;
        }

        public double GetPanelWidth()
        {
            return 1.5;
        }

        private Slab_part_type GetSlabPartType()
        {
            // Every part-based getter goes through this accessor, so all of them fail the same way
            // when the slab has no parts.
            return slab.Slab_part[0];
        }
    }
}
