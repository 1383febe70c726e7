/*
 * Holds what GetMarks produces, with one list per mark kind. The properties start as null, and the
 * GetMarks initializer assigns all six together.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;

namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks {
    public class ElementMarks {
        public List<ICoverMark>         Covers          { get; set; }
        public List<ISlabMark>          Slabs           { get; set; }
        public List<IPanelMark>         Panels          { get; set; }
        public List<IFictitiousShellMark> FictitiousShells { get; set; }
        public List<IFictitiousBarMark> FictitiousBars    { get; set; }
        public List<IBarMark>           Bars            { get; set; }
    }
}
