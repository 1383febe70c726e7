/*
 * Entry points for adding document content: text, which is inherited, plus images, sections, LaTeX
 * formulas, canvases, page breaks, tables, graphs and sudoku. Each call returns the next builder
 * in that chain.
 */
using FluentPDF.Common;
using FluentPDF.Chart.Graph;
using FluentPDF.Common.Placement;
using FluentPDF.Canvas;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Sections;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Breaking.NewPage;
using FluentPDF.Table.Layer;
using FluentPDF.LatexFormula;
using FluentPDF.Sudoku;

namespace FluentPDF.File.Add
{
    public interface IBuilderFacade : ITextBuilder<IRegularTextBuilder>, IFluentInterface
    {
        IFontTypeBuilder Images();

        IAppendText<ISectionBuilderDocument> Section(Enum.SectionType type);

        ILaTeXBuilder LaTeXFormula(string formula);

        IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> Canvas();

        /// <summary>
        /// Returns the same placement chain type as Canvas.
        /// </summary>
        IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> CanvasNotContinue();

        INewPageBuilder Page();

        IColumnAddLayerBuilder Table();

        INewGraphBuilder Graph();

        /// <summary>
        /// Both placement routes lead to the same sudoku builder.
        /// </summary>
        IRelativeToPage<ISudokuBuilder, ISudokuBuilder> Sudoku();
    }
}
