/*
 * Presents a StruXML cover through the panel, slab and cover mark interfaces, so the converter can
 * read covers the same way it reads panels and slabs. Outline, name, identity and span direction
 * come from the wrapped cover. Every other query returns a fixed value instead of reading the
 * cover: null, zero, one, false, or a width of 1.5. Both GUID getters parse the same cover GUID
 * string, so the element and the mark share one identity.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells
{
    public class CoverInformationStruXML : IPanelMarkInformation, ISlabMarkInformation, ICoverMarkInformation, IElementMarkInformation
    {
        private readonly Cover_type cover;

        public CoverInformationStruXML(Cover_type cover)
        {
            this.cover = cover;
        }

        public List<Contour_type> GetGeometry()
        {
            return cover.Region.Contour;
        }

        public Contour_type GetOuterGeometry()
        {
            // The first contour of the region is taken as the outer boundary; an empty contour
            // list throws ArgumentOutOfRangeException.
            return GetGeometry()[0];
        }

        public Guid GetElementGuid()
        {
            // new Guid(string) throws FormatException if the stored text is not a GUID, and
            // ArgumentNullException if it is null.
            return new Guid(cover.Guid);
        }
        public Guid GetMarkGuid()
        {
            return new Guid(cover.Guid);
        }

        public string GetName()
        {
            return cover.Name;
        }

        public ElementType GetElementType()
        {
            return ElementType.Cover;
        }

        public string GetMaterialGuid()
        {
            return null;
        }

        public double GetThickness()
        {
            return 0;
        }

        public Ver_align GetAlignment()
        {
            return Ver_align.Center;
        }

        public Point3D GetPointOnPlane()
        {
            // The plane point is the first point of the first edge of the outer contour; First()
            // throws InvalidOperationException if that contour has no edges.
            Edge_type edge = GetOuterGeometry().Edge.First();
            return new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);
        }

        public Point3D GetSpanDirection()
        {
            // The load-bearing direction is optional, and a missing one gives null rather than a
            // zero vector, so callers must check for null before using it.
            return cover.Load_bearing_direction != null ? new Point3D(cover.Load_bearing_direction.X, cover.Load_bearing_direction.Y, cover.Load_bearing_direction.Z) : null;
        }

        public Quaternion GetQuaternion()
        {
            return null;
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
    }
}
