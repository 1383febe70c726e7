/*
 * Builds a section through one fluent chain. Guid and name come first, then material, section type
 * and the three name parts. Then come the outer contour and any holes, each filled in place by a
 * ContourBuilder. BuildGeometry turns every contour that got edges into the section's single
 * region. Build then registers a complex-section entry in the database that points at the
 * section's Guid and returns the root builder. The contours list is the shared state between the
 * geometry steps, and Build does not call BuildGeometry itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fluent.StruXML.Bars.Section.Interface;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Bars.Section
{
    public class SectionBuilder : ISectionBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly Section_type section;
        private readonly Database database;
        /// <summary>
        /// Holds the outer contour and holes in the order they were added. Each one is added empty
        /// and filled later by its ContourBuilder.
        /// </summary>
        private readonly IList<Contour> contours = new List<Contour>();

        public SectionBuilder(
            IFluentStruXML fluentStruXML,
            Section_type section,
            Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.section = section;
            this.database = database;
        }

        public ISectionType MaterialType(Fd_mat_type materialType)
        {
            section.Fdmat = materialType;
            return this;
        }

        public ISectionNameType SectionNameCode(string nameCode)
        {
            section.Fd_name_code = nameCode;
            return this;
        }

        public IOuterGeometry<ISectionGeometryBuilder> SectionNameSize(string nameSize)
        {
            section.Fd_name_size = nameSize;
            return this;
        }

        public ISectionNameSize SectionNameType(string nameType)
        {
            section.Fd_name_type = nameType;
            return this;
        }

        public ISectionNameCode SectionType(Sectiontype type)
        {
            section.Type = type;
            return this;
        }

        public INameBuilder<IMaterialType> SetGuid(Guid guid)
        {
            // The Guid is stored as text in its default hyphenated form.
            section.Guid = guid.ToString();
            return this;
        }

        public IMaterialType SetName(string name)
        {
            section.Name = name;
            return this;
        }

        public IContourBuilder<IHoleBuilder<ISectionGeometryBuilder>> OuterGeometry()
        {
            // The contour is listed before it has any edges, so an abandoned contour stays empty;
            // that is why BuildGeometry removes empty contours.
            var contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<ISectionGeometryBuilder>>(this, contour);
        }

        public IContourBuilder<IHoleBuilder<ISectionGeometryBuilder>> AddHole()
        {
            // A hole is handled exactly like the outer contour; only its later position in the
            // list sets it apart.
            var contour = new Contour();
            contours.Add(contour);
            return new ContourBuilder<IHoleBuilder<ISectionGeometryBuilder>>(this, contour);
        }

        public ISectionGeometryBuilder BuildGeometry()
        {
            // Emptied contours are dropped from the shared list before conversion. Calling
            // BuildGeometry again rebuilds Region_group from the same list.
            RemoveEmptyContours();
            AddContours();
            return this;
        }

        private void AddContours()
        {
            var contour_type = new List<Contour_type>();
            var edgeConverter = new EdgeConnectionConverter(new Quaternion(1, 0, 0, 0), new Point3D());
            // Each remaining contour becomes one Contour_type loop whose edges are converted in
            // their stored order.
            foreach (var contour in contours.Where(x => x.Edges.Any()))
            {
                var loop = new Contour_type
                {
                    Edge = new List<Edge_type>()
                };
                contour_type.Add(loop);
                foreach (var edge in contour.Edges)
                {
                    loop.Edge.Add(edgeConverter.Convert(edge));
                }
            }

            // Any earlier Region_group is replaced by one region that holds every loop, with the
            // outer contour and holes side by side.
            section.Region_group = new List<Region_type>() { new Region_type() { Contour = contour_type } };
        }

        private void RemoveEmptyContours()
        {
            // When an item is removed, i steps back so the item that shifted into its slot is
            // still checked. For example, with [empty, empty, C], both empties are removed and C
            // stays at index 0.
            for (int i = 0; i < contours.Count; i++)
            {
                if (!contours[i].Edges.Any())
                {
                    contours.RemoveAt(i);
                    i--;
                }
            }
        }

        public IFluentStruXML Build()
        {
            // The list is created on first use so the Add below always has a target.
            if (database.Sections.Complex_section == null)
            {
                database.Sections.Complex_section = new List<Complex_section_type>();
            }
            // The entry reuses the section's Guid both for itself and for its one part at Pos 0,
            // and it is stamped with local time.
            var complexSection = new Complex_section_type()
            {
                Guid = section.Guid,
                Last_change = DateTime.Now,
                Action = 0,
                Section = new List<Complex_section_typeSection>() { new Complex_section_typeSection() { Guid = section.Guid, Pos = 0, End = new Empty_type() } }
            };
            database.Sections.Complex_section.Add(complexSection);

            return fluentStruXML;
        }

    }
}
