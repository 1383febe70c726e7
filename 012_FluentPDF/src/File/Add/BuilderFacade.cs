/*
 * Hands out fresh builders for text, pages, tables, graphs, images, sections, LaTeX formulas and
 * sudoku, each bound to the one iTextBuilder given at construction. The only state kept between
 * calls is the last canvas made by Canvas(). ContinueCanvas returns that canvas, and Table passes
 * it to each new column builder. CanvasNotContinue builds a separate canvas on the stored canvas's
 * layer service without replacing it. Canvas() therefore has to run before ContinueCanvas or
 * CanvasNotContinue.
 */
using FluentPDF.Breaking.NewPage;
using FluentPDF.Canvas;
using FluentPDF.Chart.Graph;
using FluentPDF.Common.Placement;
using FluentPDF.Enum;
using FluentPDF.LatexFormula;
using FluentPDF.Sudoku;
using FluentPDF.Table.Layer;
using FluentPDF.Text.Regular;
using FluentPDF.Table.Column;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Sections;

namespace FluentPDF.File.Add
{
    internal sealed class BuilderFacade : IBuilderFacade
    {
        /// <summary>
        /// Set only by Canvas() and null until then, which is the case ContinueCanvas rejects with
        /// an exception.
        /// </summary>
        private CanvasBuilder canvas;
        private readonly iTextBuilder pdfBuilder;

        public BuilderFacade(iTextBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        public IRegularTextBuilder Text()
        {
            return new RegularTextBuilder(pdfBuilder,"");
        }

        public IRegularTextBuilder Text(string text)
        {
            return new RegularTextBuilder(pdfBuilder, text);
        }

        public IRegularTextBuilder Text(double value)
        {
            // The number is turned into text by the document's decimal settings before it reaches
            // the text builder.
            return new RegularTextBuilder(pdfBuilder, pdfBuilder.Settings.Decimal.ConvertValue(value));
        }

        public INewPageBuilder Page()
        {
            return new NewPageBuilder(pdfBuilder);
        }

        public IColumnAddLayerBuilder Table()
        {
            return new ColumnBuilder(pdfBuilder, canvas);
        }

        public INewGraphBuilder Graph()
        {
            return new NewGraphBuilder(pdfBuilder);
        }

        public IFontTypeBuilder Images()
        {
            return new FontTypeBuilder(pdfBuilder);
        }

        public IAppendText<ISectionBuilderDocument> Section(SectionType type)
        {
            return new DocumentSectionBuilder(pdfBuilder)
                .SectionType(type);
        }

        public ILaTeXBuilder LaTeXFormula(string formula)
        {
            return new LaTeXBuilder(pdfBuilder, formula);
        }

        public IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> Canvas()
        {
            // Each call replaces the stored canvas, so ContinueCanvas and later Table calls work
            // on this new one.
            canvas = new CanvasBuilder(pdfBuilder);
            return canvas.CanvasLocation;
        }

        public IRelativeToPage<IRelativeTo<ICanvasBuilderFacade>, ICanvasBuilderFacade> CanvasNotContinue()
        {
            return new CanvasBuilder(pdfBuilder, canvas.LayerService).CanvasLocation;
        }

        public ICanvasBuilderFacade ContinueCanvas()
        {
            if (canvas == null)
            {
                throw new System.Exception("Canvas is null.");
            }

            return canvas;
        }

        public IRelativeToPage<ISudokuBuilder, ISudokuBuilder> Sudoku()
        {
            return new SudokuBuilder(pdfBuilder);
        }
    }
}
