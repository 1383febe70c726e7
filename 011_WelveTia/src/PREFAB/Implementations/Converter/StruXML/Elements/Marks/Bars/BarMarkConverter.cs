/*
 * Fills a bar mark from StruXML bar information. SetBarMark first builds the edge in the element's
 * local frame and stops, leaving the mark untouched, unless the edge has at most two points. A
 * rejected edge is logged as fatal and shown in a dialog. Otherwise it copies the shared element
 * data, the start and end sections, two eccentricity offsets, the force limits and the end
 * conditions. SectionType resolves a section guid in a fixed order: complex sections, then the
 * passed section materials (after mapping short legacy delta beam names), then complex composites.
 */
namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Bars
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Common.Geometry;
    using global::Common.InversionOfControl.Base;
    using global::Common.ViewModels.Dialogs.MessageBox;
    using global::Domain.Converter.StruXML;
    using global::Domain.File.IO;
    using global::Domain.Models.Dimension.ElementDefinition;
    using global::Domain.Models.Dimension.GeometryParts;
    using global::Domain.Models.Dimension.Mark.Bars;
    using global::Domain.Models.Dimension.SectionMaterial;
    using WelveTia.Converters.Section;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;
    using PribeDex.Interop.StruXml.Data;

    /// <summary>
    /// Provides methods for converting bar marks from one format to another.
    /// </summary>
    public class BarMarkConverter
    {
        private readonly IEdgeTypeConverter edgeTypeConverter;
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly ElementMarkConverter elementMarkConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarMarkConverter"/> class.
        /// </summary>
        /// <param name="edgeTypeConverter">The edge type converter.</param>
        /// <param name="databaseStruXML">The database containing STRU-XML information.</param>
        /// <param name="elementMarkConverter">The element mark converter.</param>
        public BarMarkConverter(IEdgeTypeConverter edgeTypeConverter, IDatabaseStruXML databaseStruXML, ElementMarkConverter elementMarkConverter)
        {
            this.edgeTypeConverter = edgeTypeConverter;
            this.databaseStruXML = databaseStruXML;
            this.elementMarkConverter = elementMarkConverter;
        }

        /// <summary>
        /// Sets the bar mark information based on the provided bar mark, bar information, sections, and element.
        /// </summary>
        /// <param name="mark">The bar mark to set the information for.</param>
        /// <param name="barInformation">The bar information.</param>
        /// <param name="sections">The list of section materials.</param>
        /// <param name="element">The element.</param>
        public void SetBarMark(IBarMark mark, IBarInformation barInformation, List<ISectionMaterial> sections, IElement element)
        {
            // The StruXML edge is brought into element-local coordinates using the inverse of the
            // element's rotation, taken on a copy, together with the element placement.
            var edge = this.edgeTypeConverter.CreateEdge(barInformation.GetEdge(), element.Quaternion.DeepCopy().Inverse(), element.Placement);

            // Returning here means none of the mark properties below are written for a non-line
            // bar.
            if (this.IsLine(edge) == false)
            {
                return;
            }

            this.elementMarkConverter.SetElementMarkInformation(mark, barInformation);
            // If no section source yields any guid, SetSections leaves the start and end sections
            // unset.
            this.SetSections(mark, barInformation, sections);
            BarMarkConverter.SetPhysicalAlignment(mark, barInformation);
            mark.Edge = edge;
            mark.CompressionLimit = barInformation.GetCompressionLimits();
            mark.TensionLimit = barInformation.GetTensionLimits();
            mark.StartEndCondition = barInformation.GetStartEndCondition();
            mark.EndEndCondition = barInformation.GetEndEndCondition();
        }

        /// <summary>
        /// A missing eccentricity gives a default Point2D; otherwise its Y and Z become the planar
        /// offset of that bar end.
        /// </summary>
        private static Point2D PhysicalAlignEdges(Ecc_value_type eccentricity)
        {
            return eccentricity is null ? new Point2D() : new Point2D(eccentricity.Y, eccentricity.Z);
        }

        /// <summary>
        /// Checks if the provided edge is a line.
        /// </summary>
        /// <param name="edge">The edge to check.</param>
        /// <returns>True if the edge is a line, false otherwise.</returns>
        public bool IsLine(IEdge edge)
        {
            // Edges with zero, one or two points pass; three or more points are rejected.
            if (edge.Points.Count <= 2)
            {
                return true;
            }

            const string msgString = "Bar can only be defined with a line.";
            var vm = new MessageBoxDialogViewModel { Title = "Error in bar conversion", CancelText = "OK" };
            vm.MessageStringBuilder.Append(msgString);
            // The message is both logged and shown, and the caller only sees false.
            IoC.Logger.Fatal(msgString);
            IoC.UI.ShowMessageThreadSafe(vm);
            return false;
        }

        private void SetSections(IBarMark mark, IBarInformation barInformation, List<ISectionMaterial> sections)
        {
            // The composite lookup runs only when the complex section lookup returns null. That
            // happens for a null guid, an unresolved guid, or a complex section without exactly
            // two sections. An empty list does not trigger the fallback.
            var sectionTypes = this.SectionType(barInformation.GetComplexSection(), sections)
                               ?? this.SectionType(barInformation.GetComplexComposite(), sections);

            if (sectionTypes is null || sectionTypes.Count == 0)
            {
                return;
            }

            mark.StartSection = sectionTypes[0];
            // With one guid both ends share index 0. With two or more, the end uses index 1, so a
            // three-section composite ignores its third entry.
            mark.EndSection = sectionTypes[Math.Min(1, sectionTypes.Count - 1)];
        }

        private static void SetPhysicalAlignment(IBarMark mark, IBarInformation barInformation)
        {
            var eccentricity = barInformation.GetEccentricity();
            // The list always has two entries, one per bar end. A null eccentricity yields two
            // default points.
            mark.PhysicalAlignment = new List<Point2D>
            {
                PhysicalAlignEdges(eccentricity?.Physical[0]), PhysicalAlignEdges(eccentricity?.Physical[1]),
            };
        }

        private List<Guid> SectionType(string sectionGuid, IEnumerable<ISectionMaterial> sections)
        {
            if (sectionGuid is null)
            {
                return null;
            }

            var guids = new List<Guid>();
            var complexSectionType = BarMarkConverter.GetComplexSectionType(sectionGuid, this.databaseStruXML.GetComplexSections());
            if (complexSectionType is null)
            {
                // Strings shorter than 10 characters are treated as legacy delta beam names.
                // Dashes are stripped before parsing. On a failed parse TryParse yields the enum's
                // default value, and the guid string is replaced only when the result is not None.
                if (sectionGuid.Length < 10)
                {
                    // Way of converting old delta section guid to new guid
                    _ = Enum.TryParse(sectionGuid.Replace("-", string.Empty), out DeltaBeamTypes deltaBeam);
                    if (deltaBeam != DeltaBeamTypes.None)
                    {
                        sectionGuid = new DeltaBeam(deltaBeam).GetGuid().ToString();
                    }
                }

                // Matching compares against Guid.ToString(), which is lowercase with dashes, so
                // the input string must use that exact form.
                var section = sections.FirstOrDefault(x => x.CombinedSectionMaterialGuid.ToString() == sectionGuid);
                if (section != null)
                {
                    Guid sectionMaterialGuid = section.CombinedSectionMaterialGuid;
                    // The same guid is added twice so that start and end get the same section and
                    // the list has the two entries SetSections expects.
                    guids.Add(sectionMaterialGuid);
                    guids.Add(sectionMaterialGuid);
                    return guids;
                }

                var complexComposite = this.databaseStruXML.GetComplexComposites().FirstOrDefault(x => x.Guid == sectionGuid);
                if (complexComposite != null)
                {
                    foreach (var item in complexComposite.Composite_section)
                    {
                        guids.Add(new Guid(item.Guid));
                    }

                    // A composite's list is returned whatever its length, bypassing the two-entry
                    // check below.
                    return guids;
                }
            }

            if (complexSectionType != null)
            {
                foreach (var item in complexSectionType.Section)
                {
                    guids.Add(new Guid(item.Guid));
                }
            }

            // A complex section is accepted only with exactly two sections. Any other count, or no
            // match at all, returns null.
            return guids.Count != 2 ? null : guids;
        }

        private static Complex_section_type GetComplexSectionType(string sectionGuid, IEnumerable<Complex_section_type> complexSections)
        {
            // The first complex section whose Guid string equals the input exactly wins;
            // duplicates after it are ignored.
            return complexSections.FirstOrDefault(x => x.Guid == sectionGuid);
        }
    }
}
