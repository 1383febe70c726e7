/*
 * Holds the bar element definitions, each with its location mark, for a bars table of contents.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;

namespace WelveTia.Print.Tables.Loads
{
    public class PdfBarsTableOfContentContext
    {
        internal List<IElementDefinition<IBarLocationMark>> Bars;
    }
}
