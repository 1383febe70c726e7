/*
 * Starts a new graph: each NewGraph call creates a fresh ChartBuilder on the stored PDF builder
 * and returns it at the width step.
 */
using FluentPDF.File;
using FluentPDF.Common;
using FluentPDF.Common.Size;

namespace FluentPDF.Chart.Graph {

    internal sealed class NewGraphBuilder : INewGraphBuilder {
        private readonly IPdfBuilder pdfBuilder;

        public NewGraphBuilder(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        public IWidthBuilder<IHeightBuilder<IUserChartBuilder>> NewGraph() {
            return new ChartBuilder(this.pdfBuilder);
        }
    }
}
