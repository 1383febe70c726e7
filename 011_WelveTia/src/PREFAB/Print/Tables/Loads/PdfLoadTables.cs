/*
 * Prints the load section of a document as a fixed series of tables: point forces, point moments,
 * line loads normal to the axis, line loads parallel to it, shear reactions on edge connections in
 * other planes, and line moments, followed by an edge-connection table of contents when element
 * connections are shown. CreateTables reads the print format once into a field, and every table is
 * then either built on its own in full-size format or added inline in A4 format.
 * PrintPointLoadTable and PrintLineLoadTable only fill a shared context type before CreateTable
 * dispatches on that stored format, and one line-load table instance serves all three line-load
 * kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using PREFAB.Print.Tables.EdgeConnections;
using PREFAB.Print.Tables.Loads.LineLoads;
using PREFAB.Print.Tables.Loads.PointLoads;

using Domain.Models.Dimension.Loads.LineLoad;

using Domain.Rotation2D.Loads.Line;

using Domain.Services.Selector;

using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

using WelveTia.Print.Tables.Loads;
using WelveTia.Print.Tables.Loads.LineLoads;
using WelveTia.Print.Tables.Loads.PointLoads;

namespace PREFAB.Print.Tables.Loads
{
    [UsedImplicitly]
    public class PdfLoadTables
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfLineLoadTable pdfLineLoadTable;
        private readonly PdfForceTables pdfForceTables;
        private readonly PdfShearLineLoadTable pdfShearLineLoadTable;
        private readonly PdfMomentTable pdfMomentTable;
        private readonly PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent;
        /// <summary>
        /// Set by CreateTables and read by CreateTable, so CreateTable gives correct results only
        /// after CreateTables has stored the current format.
        /// </summary>
        private Domain.DataTransferObject.Enums.PrintFormat printFormat;

        public PdfLoadTables(IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, PdfLineLoadTable pdfLineLoadTable, PdfForceTables pdfForceTables, PdfShearLineLoadTable pdfShearLineLoadTable, PdfMomentTable pdfMomentTable, PdfEdgeConnectionsTableOfContent pdfEdgeConnectionsTableOfContent)
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfLineLoadTable = pdfLineLoadTable;
            this.pdfForceTables = pdfForceTables;
            this.pdfShearLineLoadTable = pdfShearLineLoadTable;
            this.pdfMomentTable = pdfMomentTable;
            this.pdfEdgeConnectionsTableOfContent = pdfEdgeConnectionsTableOfContent;
        }

        public void CreateTables(bool isElementConnectionVisible, string layerName = null)
        {
            // Must run before the first table is printed, because CreateTable switches on this
            // field rather than asking the repository again.
            printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();

            // Point-load contexts carry no Loads; the moment table, for example, fetches its own
            // point loads through the building selector.
            PrintPointLoadTable(pdfForceTables, layerName, isElementConnectionVisible);
            PrintPointLoadTable(pdfMomentTable, layerName, isElementConnectionVisible);

            IEnumerable<NormalLineLoad2D> normalForceLoads = buildingSelector.Loads.Get.LineLoadsNormalToAxis();
            // The same line-load table is filled three times, and only the context's loads and
            // force type tell the calls apart: ForceY for loads normal to the axis, ForceX for
            // parallel loads and MomentZ for line moments.
            PrintLineLoadTable(pdfLineLoadTable, layerName, isElementConnectionVisible, normalForceLoads, Domain.DataTransferObject.Enums.ForceType.ForceY);
            IEnumerable<LoadParallelToLine2D> parallelForceLoads = buildingSelector.Loads.Get.LineLoads2DParallelToAxis();
            PrintLineLoadTable(pdfLineLoadTable, layerName, isElementConnectionVisible, parallelForceLoads, Domain.DataTransferObject.Enums.ForceType.ForceX);

            // The shear table takes its own context type, so it cannot go through CreateTable and
            // repeats the format switch below; ToDictionary throws ArgumentException if two
            // reactions share a Guid.
            PdfShearLineLoadTableContext shearLineLoadTableContext = new PdfShearLineLoadTableContext
            {
                Loads = buildingSelector.GetReactions.GetAllShearEdgeConnectionReactionsOtherPlanes().ToDictionary(x => x.Guid, x => x),
                LayerName = layerName
            };

            switch (printFormat)
            {
                case Domain.DataTransferObject.Enums.PrintFormat.FullSizeFormat :
                    pdfShearLineLoadTable.Build(shearLineLoadTableContext);
                    break;
                case Domain.DataTransferObject.Enums.PrintFormat.A4Format :
                    pdfShearLineLoadTable.AddToDocumentHere(shearLineLoadTableContext);
                    break;
                default:
                    // Any format other than the two handled ones stops CreateTables here, so no
                    // later tables are printed.
                    throw new ArgumentOutOfRangeException();
            }

            IEnumerable<LoadParallelToLine2D> momentsLoads = buildingSelector.Loads.Get.LineMoments2DParallelToAxis();
            PrintLineLoadTable(pdfLineLoadTable, layerName, isElementConnectionVisible, momentsLoads, Domain.DataTransferObject.Enums.ForceType.MomentZ);

            // Created after all load tables, and only when element connections are shown.
            if (isElementConnectionVisible)
            {
                pdfEdgeConnectionsTableOfContent.Create();
            }
        }

        private void PrintPointLoadTable(IPdfTable<PdfLoadTableContext> table, string layerName, bool isElementConnectionVisible)
        {
            PdfLoadTableContext tableContext = new PdfLoadTableContext
            {
                IsElementConnectionVisible = isElementConnectionVisible,
                LayerName = layerName
            };

            CreateTable(table, tableContext);
        }

        private void PrintLineLoadTable(IPdfTable<PdfLoadTableContext> table, string layerName, bool isElementConnectionVisible, IEnumerable<ILineSegment2DLoad2D> loads, Domain.DataTransferObject.Enums.ForceType forceType)
        {
            PdfLoadTableContext tableContext = new PdfLoadTableContext
            {
                IsElementConnectionVisible = isElementConnectionVisible,
                LayerName = layerName,
                Loads = loads,
                ForceType = forceType
            };

            CreateTable(table, tableContext);
        }

        /// <summary>
        /// Full-size format builds the table as its own placed element, while A4 format appends it
        /// at the current position in the document flow.
        /// </summary>
        private void CreateTable(IPdfTable<PdfLoadTableContext> table, PdfLoadTableContext tableContext)
        {
            switch (printFormat)
            {
                case Domain.DataTransferObject.Enums.PrintFormat.FullSizeFormat:
                    table.Build(tableContext);
                    break;
                case Domain.DataTransferObject.Enums.PrintFormat.A4Format:
                    table.AddToDocumentHere(tableContext);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
