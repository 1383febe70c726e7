/*
 * Produces the full set of reaction result tables by running five builders one after another, each
 * adding its tables to the shared PDF document.
 */
using PREFAB.Print.Tables.EdgeConnections;
using WelveTia.Print.Tables.Anchorage.PointLoads;
using WelveTia.Print.Tables.Bars;
using WelveTia.Print.Tables.EdgeConnections;

namespace WelveTia.Print.Tables
{
    public class PdfReactionTable
    {
        private readonly PdfReactionTables pdfReactionTables;
        private readonly PdfAnchorageTable pdfAnchorageTable;
        private readonly PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult;
        private readonly PdfBarReactionTables pdfBarReactionTables;
        private readonly PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent;

        public PdfReactionTable(PdfReactionTables pdfReactionTables, PdfAnchorageTable pdfAnchorageTable,
            PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult, PdfBarReactionTables pdfBarReactionTables,
            PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent)
        {
            this.pdfReactionTables = pdfReactionTables;
            this.pdfAnchorageTable = pdfAnchorageTable;
            this.pdfBarReactionsOnShellResult = pdfBarReactionsOnShellResult;
            this.pdfBarReactionTables = pdfBarReactionTables;
            this.pdfEdgeConnectionsTableOfContent = pdfEdgeConnectionsTableOfContent;
        }

        /// <summary>
        /// The call order fixes the order of the tables in the output. layerName defaults to null
        /// and goes to every builder except the edge connection table of contents; the reaction
        /// tables builder gets it twice.
        /// </summary>
        public void CreateTables(string layerName = null)
        {
            pdfReactionTables.Create(layerName, layerName);
            pdfAnchorageTable.Create(layerName);
            pdfBarReactionsOnShellResult.Create(layerName);
            pdfBarReactionTables.Create(layerName);
            pdfEdgeConnectionsTableOfContent.Create();
        }
    }
}
