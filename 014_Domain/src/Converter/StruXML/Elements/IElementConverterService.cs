/*
 * Contract for a converter that is handed section materials through Convert and then exposes the
 * resulting elements and each kind of mark through separate getters. The getters take no
 * arguments, so what they return is held by the implementation rather than passed in per call.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.SectionMaterial;

namespace Domain.Converter.StruXML.Elements
{
    public interface IElementConverterService
    { 
        void Convert(IEnumerable<ISectionMaterial> sectionMaterials);

        IEnumerable<IElement> GetElements();

        IEnumerable<IBarMark> GetBarMarks();

        IEnumerable<IFictitiousBarMark> GetFictitiousBarMarks();

        IEnumerable<ICoverMark> GetCoverMarks();

        IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks();

        IEnumerable<ISlabMark> GetSlabMarks();

        IEnumerable<IPanelMark> GetPanelMarks();
    }
}
