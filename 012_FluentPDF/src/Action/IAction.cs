/*
 * Gathers every action an object can receive: a reference, a hyperlink, a tooltip and an arrow. It
 * also adds Excel export, optional content state and JavaScript, which is the set ExcelTableExport
 * chains.
 */
using FluentPDF.Action.Excel;
using FluentPDF.Action.Javascript;
using FluentPDF.Canvas.Content;
using FluentPDF.Common;
using FluentPDF.Table.Cell;

namespace FluentPDF.Action
{
    public interface IAction<out TBuilder>: IReferenceToObject<TBuilder>, IFluentInterface, IToolTip<IContentBuilder<TBuilder>,TBuilder> , IReferenceToHyperlink<TBuilder>, IStartArrowBuilder<IArrowBuilder<TBuilder>>
    {
        IExportExcel<TBuilder> ToExcel();
        ISetOcgState<TBuilder> SetOcgState();
        IJavaScriptBuilder<TBuilder> JavaScript();
    }
}
