using System;
using Common.ExtensionMethods;
using Domain.Models.Dimension;
using FluentPDF.File;
using Common;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Table;
using FluentPDF.Table.Cell;
using Domain.Models.Dimension.ElementDefinition;
using FluentPDF.Common.Size;

namespace PREFAB.Print.Tables.Bars.TableOfContent
{
    /// <summary>
    /// Builds shared cells for bar tables; both cells link to the element's guid so a reader can
    /// jump to that element in the document.
    /// </summary>
    public class CommonBarTableService
    {
        /// <summary>
        /// The method <c>AddElementName</c> adds a cell to the table that contains 
        /// the name of the element
        /// </summary>
        /// <param name="table">the table which can be edited</param>
        /// <param name="element">the row of the element to be added</param>
        /// <param name="rowSpan">the rowSpan of the cell</param>
        public void AddElementName(ITableBuilder table, IElement element,
            int rowSpan)
        {

            // The link target is the element guid as text and must match the anchor name used
            // where the element is described; the name cell is limited to the cell width.
            table.AddCell(element.Name).MaxWidthToCellSize().Action.ReferenceTo(element.Guid.ToString()).RowSpan(rowSpan)
                .Build();
        }

        /// <summary>
        /// The method <c>AddElementImage</c> adds a cell to the table that contains 
        /// the image of the element
        /// </summary>
        /// <param name="table">the table which can be edited</param>
        /// <param name="pdfBuilder">the pdf builder</param>
        /// <param name="barMark">the mark of the element to be added</param>
        /// <param name="elementGuid">the guid of the element</param>
        /// <param name="rowSpan">the rowSpan of the cell</param>
        public void AddElementImage(ITableBuilder table, IPdfBuilder pdfBuilder, IBarMark barMark, Guid elementGuid,
            int rowSpan)
        {
            // The picture is read from a canvas keyed by the start section guid as text, so it
            // must have been drawn under that same key beforehand; it is placed at 6 by 6, left
            // aligned.
            table.AddCell(pdfBuilder.Add.Images().ImageFromStream()
                    .ReadCanvas(barMark.StartSection.ToString())
                    .Width(6).Height(6)
                    .HorizontalAlignment(HorizontalAlignment.Left).Build()).Action
                .ReferenceTo(elementGuid.ToString()).RowSpan(rowSpan).Build();
        }


    }
}
