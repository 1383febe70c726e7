/*
 * Builds a Section_type for a panel's complex section and links the panel to it. The constructor
 * registers the section in the database immediately. The chain then sets GUID, name, material,
 * section type and name parts. OuterGeometry and AddHole collect contours, and BuildGeometry
 * converts them into the section's single region. BuildSection returns to the panel builder.
 */
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Shells.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel {
    public class PanelSectionBuilder :
        IPanelSectionGuidBuilder,
        IPanelSectionNameBuilder,
        IPanelSectionMaterialType,
        IPanelSectionType,
        IPanelSectionNameCode,
        IPanelSectionNameType,
        IPanelSectionNameSize,
        IPanelSectionGeometryBuilder,
        IOuterGeometry<IPanelSectionGeometryBuilder>,
        IHoleBuilder<IPanelSectionGeometryBuilder>
    {
        private readonly IPanelBuilder panelBuilder;
        private readonly Panel_type panelType;
        private readonly Section_type section;
        private readonly Database database;
        /// <summary>
        /// Holds the contours in the order they were started. The outer contour comes first only
        /// because the chain offers OuterGeometry before AddHole.
        /// </summary>
        private readonly IList<Contour> contours = new List<Contour>();

        /// <summary>
        /// Adds the new section to database.Sections right away, creating the container and the
        /// list when they are null. The section therefore exists in the database even if the chain
        /// is never finished.
        /// </summary>
        public PanelSectionBuilder(IPanelBuilder panelBuilder, Panel_type panelType, Database database)
        {
            this.panelBuilder = panelBuilder;
            this.panelType = panelType;
            this.database = database;
            section = new Section_type
            {
                End = new Empty_type(),
                Last_change = DateTime.Now,
                Action = Modification_type.Added
            };
            if (database.Sections == null) {
                database.Sections = new DatabaseSections();
            }

            if (database.Sections.Section == null) {
                database.Sections.Section = new List<Section_type>();
            }

            database.Sections.Section.Add(section);
        }

        public IPanelSectionNameBuilder SetGuid(Guid guid)
        {
            section.Guid = guid.ToString();
            // Writes the same GUID to the panel's Complex_section, which is what ties the panel to
            // this section.
            panelType.Complex_section = guid.ToString();
            return this;
        }

        public IPanelSectionMaterialType SetName(string name) {
            section.Name = name;
            return this;
        }

        public IPanelSectionType MaterialType(Fd_mat_type materialType) {
            section.Fdmat = materialType;
            return this;
        }

        public IPanelSectionNameCode SectionType(Sectiontype type) {
            section.Type = type;
            return this;
        }

        public IPanelSectionNameType SectionNameCode(string nameCode) {
            section.Fd_name_code = nameCode;
            return this;
        }

        public IPanelSectionNameSize SectionNameType(string nameType) {
            section.Fd_name_type = nameType;
            return this;
        }

        public IOuterGeometry<IPanelSectionGeometryBuilder> SectionNameSize(string nameSize) {
            section.Fd_name_size = nameSize;
            return this;
        }

        /// <summary>
        /// OuterGeometry and AddHole do the same thing: append an empty Contour and hand it to a
        /// ContourBuilder that returns here when done.
        /// </summary>
        public IContourBuilder<IHoleBuilder<IPanelSectionGeometryBuilder>> OuterGeometry() {
            var contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<IPanelSectionGeometryBuilder>>(this, contour);
        }

        public IContourBuilder<IHoleBuilder<IPanelSectionGeometryBuilder>> AddHole() {
            var contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<IPanelSectionGeometryBuilder>>(this, contour);
        }

        /// <summary>
        /// Empty contours are removed before conversion. Calling BuildGeometry again rebuilds
        /// Region_group from the whole contour list.
        /// </summary>
        public IPanelSectionGeometryBuilder BuildGeometry() {
            RemoveEmptyContours();
            AddContours();

            return this;
        }

        public IPanelBuilder BuildSection() {
            return panelBuilder;
        }

        private void AddContours() {
            var contourTypes = new List<Contour_type>();
            // Edges are converted with a fixed quaternion and a default Point3D, not with any
            // placement taken from the panel.
            var converter = new EdgeConnectionConverter(new Quaternion(1d, 0d, 0d, 0d), new Point3D());
            foreach (var contour in contours.Where(x => x.Edges.Any())) {
                var contourType = new Contour_type {
                    Edge = new List<Edge_type>()
                };
                contourTypes.Add(contourType);
                foreach (var edge in contour.Edges) {
                    contourType.Edge.Add(converter.Convert(edge));
                }
            }

            // Puts all contours into one Region_type, replacing any earlier Region_group.
            section.Region_group = new List<Region_type> {
                new Region_type {
                    Contour = contourTypes
                }
            };
        }

        /// <summary>
        /// Removes contours with no edges, in place. After RemoveAt the index steps back so the
        /// element that moved into slot i is also checked. For [empty, empty, c], i=0 removes the
        /// first, i returns to 0 and removes the second, and then c is kept.
        /// </summary>
        private void RemoveEmptyContours() {
            for (var i = 0; i < contours.Count; i++) {
                if (!contours[i].Edges.Any()) {
                    contours.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
