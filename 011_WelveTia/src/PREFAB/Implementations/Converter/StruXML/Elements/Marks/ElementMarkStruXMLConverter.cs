/*
 * Builds every kind of mark from the extracted information and pairs each one with the element
 * that has the same mark Guid. GetMarks indexes the given elements by mark Guid, then runs one
 * builder per kind in a fixed order: covers, slabs, panels, fictitious shells, fictitious bars and
 * bars. Each builder creates an empty mark, looks up its element and passes both to the matching
 * converter, which fills the mark. Shell marks are always kept, while bar and fictitious bar marks
 * are dropped when their converter leaves the edge unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.SectionMaterial;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;
using PREFAB.Implementations.Converter.StruXML.Elements.Marks.Bars;
using PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells;
using WelveTia;

namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks {
    public class ElementMarkStruXMLConverter {
        private readonly CoverMarkConverter             coverMarkConverter;
        private readonly SlabMarkConverter              slabMarkConverter;
        private readonly PanelMarkConverter             panelMarkConverter;
        private readonly FictitiousBarMarkConverter     fictitiousBarMarkConverter;
        private readonly FictitiousShellMarkConverter     fictitiousShellMarkConverter;
        private readonly BarMarkConverter               barMarkConverter;
        private readonly ElementInformationExtraction   elementInformationExtraction;
        /// <summary>
        /// Maps a mark Guid to its element and is rebuilt on every GetMarks call before any builder
        /// reads it.
        /// </summary>
        private          Dictionary<Guid, IElement>     elementDictionary;
        private readonly FixResultRotation              fixResultRotation;

        public ElementMarkStruXMLConverter(CoverMarkConverter coverMarkConverter, SlabMarkConverter slabMarkConverter, PanelMarkConverter panelMarkConverter,
                                           FictitiousBarMarkConverter fictitiousBarMarkConverter, FictitiousShellMarkConverter fictitiousShellMarkConverter,
                                           BarMarkConverter barMarkConverter, ElementInformationExtraction elementInformationExtraction, FixResultRotation fixResultRotation) {
            this.coverMarkConverter            = coverMarkConverter;
            this.slabMarkConverter             = slabMarkConverter;
            this.panelMarkConverter            = panelMarkConverter;
            this.fictitiousBarMarkConverter    = fictitiousBarMarkConverter;
            this.fictitiousShellMarkConverter    = fictitiousShellMarkConverter;
            this.barMarkConverter              = barMarkConverter;
            this.elementInformationExtraction  = elementInformationExtraction;
            this.fixResultRotation             = fixResultRotation;
        }

        public ElementMarks GetMarks(IEnumerable<IElement> elements, IEnumerable<ISectionMaterial> sections) {
            // FixResultRotation is cleared before any builder runs. CoverMarkConverter records
            // winding into a FixResultRotation through Error while shells are being converted.
            fixResultRotation.Clear();
            // ToDictionary throws ArgumentException if two elements share a mark Guid, so mark
            // Guids must be unique across shells and bars together.
            elementDictionary = elements.ToDictionary(x => x.MarkGuid, x => x);
            // Object initializers run in the order written, so the cover builder, whose converter
            // replaces element.Placement, finishes before the bar builders look up elements.
            return new ElementMarks {
                Covers          = GetCoverMarks(),
                Slabs           = GetSlabMarks(),
                Panels          = GetPanelMarks(),
                FictitiousShells  = GetFictitiousShellMarks(),
                FictitiousBars    = GetFictitiousBarMarks(),
                Bars            = GetBarMarks(sections.ToList())
            };
        }

        private List<IFictitiousShellMark> GetFictitiousShellMarks() {
            List<IFictitiousShellMark> fictitiousShellMarks = new List<IFictitiousShellMark>();
            foreach (var fictitiousBarMarkStruXML in elementInformationExtraction.GetFictitiousShells()) {
                FictitiousShellMark          fictitiousShellMark = new FictitiousShellMark();
                // The mark is added before it is filled, so every fictitious shell read produces a
                // mark, whatever the converter sets.
                fictitiousShellMarks.Add(fictitiousShellMark);

                // A mark Guid with no matching element throws KeyNotFoundException. The elements
                // passed to GetMarks must include one for every fictitious shell the extraction
                // returns.
                IElement element                     = elementDictionary[fictitiousBarMarkStruXML.GetMarkGuid()];
                fictitiousShellMarkConverter.SetFictitiousShellMark(fictitiousShellMark, fictitiousBarMarkStruXML, element);
            }
            // Returns a new list on each call, with one entry per fictitious shell read.
            return fictitiousShellMarks;
        }
        
        private List<IFictitiousBarMark> GetFictitiousBarMarks() {
            List<IFictitiousBarMark> fictitiousBarMarks = new List<IFictitiousBarMark>();
            foreach (var fictitiousBarMarkStruXML in elementInformationExtraction.GetFictitiousBars()) {
                // Unlike in the shell builders, the mark is added only after it is filled, because
                // the edge check below decides whether it is kept.
                FictitiousBarMark          fictitiousBarMark = new FictitiousBarMark();

                IElement element                     = elementDictionary[fictitiousBarMarkStruXML.GetMarkGuid()];
                fictitiousBarMarkConverter.SetFictitiousMark(fictitiousBarMark, fictitiousBarMarkStruXML, element);
                // A bar whose edge is not a line is left unfilled by the converter and is not kept.
                if (fictitiousBarMark.Edge != null) {
                    fictitiousBarMarks.Add(fictitiousBarMark);
                }
            }
            return fictitiousBarMarks;
        }

        private List<ICoverMark> GetCoverMarks() {
            List<ICoverMark> coverMarks = new List<ICoverMark>();
            foreach (var markInformation in elementInformationExtraction.GetCovers()) {
                // Covers start with a physical alignment that holds a single point at (0, 0)
                // before the converter fills in the rest.
                CoverMark coverMark = new CoverMark() {PhysicalAlignment = new List<Point2D>() {new Point2D(0, 0)}};
                coverMarks.Add(coverMark);

                IElement element          = elementDictionary[markInformation.GetMarkGuid()];
                coverMarkConverter.SetCoverMarkInformation(coverMark, markInformation, element);
            }
            return coverMarks;
        }

        private List<ISlabMark> GetSlabMarks() {
            List<ISlabMark> slabMarks = new List<ISlabMark>();
            foreach (var markInformation in elementInformationExtraction.GetSlabs()) {
                SlabMark slabMark = new SlabMark();
                slabMarks.Add(slabMark);

                IElement element          = elementDictionary[markInformation.GetMarkGuid()];
                slabMarkConverter.SetSlabInformation(slabMark, markInformation, element);
            }
            return slabMarks;
        }

        private List<IPanelMark> GetPanelMarks() {
            List<IPanelMark> panelMarks = new List<IPanelMark>();
            foreach (var markInformation in elementInformationExtraction.GetPanels()) {
                PanelMark panelMark = new PanelMark();
                panelMarks.Add(panelMark);

                IElement element          = elementDictionary[markInformation.GetMarkGuid()];
                panelMarkConverter.SetPanelMark(panelMark, markInformation, element);
            }
            return panelMarks;
        }

        /// <summary>
        /// Receives the sections as a list built once in GetMarks; the same list is passed to every
        /// bar.
        /// </summary>
        private List<IBarMark> GetBarMarks(List<ISectionMaterial> sections) {
            List<IBarMark> barMarks = new List<IBarMark>();
            foreach (IBarInformation barInformation in elementInformationExtraction.GetBarElements()) {
                BarMark barMark = new BarMark();

                IElement element = elementDictionary[barInformation.GetMarkGuid()];
                barMarkConverter.SetBarMark(barMark, barInformation, sections, element);
                // A bar whose edge is not a line is left unfilled by the converter and is not kept.
                if (barMark.Edge != null) {
                    barMarks.Add(barMark);
                }
            }
            // Can be empty when no bar gets an edge, but it is never null.
            return barMarks;
        }
    }
}
