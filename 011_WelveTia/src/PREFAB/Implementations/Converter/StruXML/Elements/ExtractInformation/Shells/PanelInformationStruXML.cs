/*
 * Presents a StruXML panel through the panel, slab and cover mark interfaces. Almost every value
 * is read straight from the panel: outline, material, thickness, alignment, section, gap,
 * orthotropy, anchor point, panel name, in-situ flag and width. It always reports itself as a
 * profiled plate, and both GUID getters parse the same panel GUID. The optional vector fields,
 * direction and anchor point, become null when absent rather than defaulting to a zero vector.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells
{
    public class PanelInformationStruXML : IPanelMarkInformation, ISlabMarkInformation, ICoverMarkInformation, IElementMarkInformation
    {
        private readonly Panel_type panel;

        public PanelInformationStruXML(Panel_type panel)
        {
            this.panel = panel;
        }

        public List<Contour_type> GetGeometry()
        {
            return panel.Region.Contour;
        }

        public Contour_type GetOuterGeometry()
        {
            // The first contour of the region is treated as the outer boundary; an empty list
            // throws ArgumentOutOfRangeException.
            return GetGeometry()[0];
        }

        public Guid GetElementGuid()
        {
            return new Guid(panel.Guid);
        }
        public Guid GetMarkGuid()
        {
            return new Guid(panel.Guid);
        }

        public string GetName()
        {
            return panel.Name;
        }

        public ElementType GetElementType()
        {
            return ElementType.ProfiledPlate;
        }

        public string GetMaterialGuid()
        {
            return panel.Complex_material;
        }

        public double GetThickness()
        {
            return panel.Thickness;
        }

        public Ver_align GetAlignment()
        {
            return panel.Alignment;
        }

        public Point3D GetPointOnPlane()
        {
            // Uses the first point of the outer contour's first edge; a contour without edges
            // throws InvalidOperationException.
            Edge_type edge = GetOuterGeometry().Edge.First();
            return new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);
        }

        public Point3D GetSpanDirection()
        {
            // A panel without a direction yields null, so callers must check before using the
            // span.
            return panel.Direction != null ? new Point3D(panel.Direction.X, panel.Direction.Y, panel.Direction.Z) : null;
        }

        public Quaternion GetQuaternion()
        {
            return null;
        }

        public List<Internal_panel_type> GetInternalPanels()
        {
            // Returns the panel's own list rather than a copy, so a caller's changes show up in
            // the panel; Internal_panels must be non-null.
            return panel.Internal_panels.Item;
        }

        public string GetComplexSection()
        {
            return panel.Complex_section;
        }

        public double GetGap()
        {
            return panel.Gap;
        }

        public double GetOrthotropy()
        {
            return panel.Orthotropy;
        }

        public Point3D GetAnchorPoint()
        {
            // A missing anchor point gives null, not the origin.
            return panel.Anchor_point == null ? null : new Point3D(panel.Anchor_point.X, panel.Anchor_point.Y, panel.Anchor_point.Z);
        }

        public string GetPanelName()
        {
            return panel.Panelname;
        }

        public bool GetInSituFabricated()
        {
            return panel.In_situ_fabricated;
        }

        public double GetPanelWidth()
        {
            return panel.Panel_width;
        }

        /// <summary>
        /// Takes the first internal panel, which throws if Internal_panels.Item is empty.
        /// </summary>
        private Internal_panel_type GetPanelPartType()
        {
            return panel.Internal_panels.Item[0];
        }
    }
}
