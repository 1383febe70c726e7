/*
 * Builds structural elements and their marks in one pass, then keeps both for later reads. Convert
 * fills the element list from ElementStruXMLConverter. It then hands those elements and the given
 * sections to ElementMarkStruXMLConverter, which pairs each mark with its element by mark Guid.
 * The Get methods only read the stored results, so they must be called after Convert.
 */
using System.Collections.Generic;
using Domain.Converter.StruXML.Elements;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.SectionMaterial;
using JetBrains.Annotations;
using PREFAB.Implementations.Converter.StruXML.Elements.Marks;

namespace PREFAB.Implementations.Converter.StruXML.Elements {
    [UsedImplicitly]
    public class ElementConverterService : IElementConverterService {
        private readonly ElementStruXMLConverter            elementStruXMLConverter;
        private readonly ElementMarkStruXMLConverter        elementMarkStruXMLConverter;
        /// <summary>
        /// Stays null until the first Convert, so calling any Get...Marks method before then throws
        /// a NullReferenceException.
        /// </summary>
        private          ElementMarks                       marks;
        private readonly List<IElement>                     elements = new List<IElement>();

        public ElementConverterService(ElementStruXMLConverter elementStruXMLConverter, ElementMarkStruXMLConverter elementMarkStruXMLConverter) {
            this.elementStruXMLConverter     = elementStruXMLConverter;
            this.elementMarkStruXMLConverter = elementMarkStruXMLConverter;
        }

        public void Convert(IEnumerable<ISectionMaterial> sections) {
            // The list is cleared and refilled rather than replaced. GetElements hands out this
            // same instance, so a later Convert empties and refills what earlier callers hold.
            elements.Clear();
            elements.AddRange(elementStruXMLConverter.GetElements());
            marks = elementMarkStruXMLConverter.GetMarks(elements, sections);
        }

        public IEnumerable<IElement> GetElements()                        => elements;
        public IEnumerable<IBarMark> GetBarMarks()                        => marks.Bars;
        public IEnumerable<IFictitiousBarMark> GetFictitiousBarMarks()    => marks.FictitiousBars;
        public IEnumerable<ICoverMark> GetCoverMarks()                    => marks.Covers;
        public IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks() => marks.FictitiousShells;
        public IEnumerable<ISlabMark> GetSlabMarks()                      => marks.Slabs;
        public IEnumerable<IPanelMark> GetPanelMarks()                    => marks.Panels;
    }
}
