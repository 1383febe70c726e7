/*
 * Renders a table of edge connections for every shell of the selected building into the PDF, with
 * matching values for its Excel export. Create fetches the rows, returns early when there are
 * none, and writes a section heading. It then sets the flag that makes Columns use the
 * canvas-initialized builder and hands the rows to Build or AddToDocumentHere, depending on the
 * print format. Header and Rows write into the Table that Columns assigns, so Columns has to run
 * before them. Each degree-of-freedom cell reloads its edge connection from the repository by Guid
 * to read the stored stiffness.
 */
namespace PREFAB.Print.Tables.EdgeConnections {
    using System;
    using System.Collections.Generic;
    using Common.ExtensionMethods;
    using Common.Language.Default;
    using Common.Language.Mechanics;
    using Domain.DataTransferObject.Enums;
    using Domain.Language.EdgeConnections;
    using Domain.Models.Dimension.EdgeConnection;
    using Domain.Services.Selector;
    using Domain.Services.Selector.Elements;
    using Domain.UnitOfWork;
    using Domain.UnitOfWork.Repository.Print;
    using FluentPDF;
    using FluentPDF.Common;
    using FluentPDF.Enum;
    using FluentPDF.File;
    using FluentPDF.Table;
    using FluentPDF.Table.Column;
    using FluentPDF.Table.HorizontalLine;
    using FluentPDF.Table.Layer;
    using FluentPDF.Table.Interface;
    using PREFAB.Print.Tables.Bars.TableOfContent;
    using PREFAB.Print.EdgeConnections;


    /// <summary>
    /// Each entry of the context supplies one row: its colour, its edge connection and its
    /// horizontal, vertical and other use counts.
    /// </summary>
    public class PdfEdgeConnectionsTableOfContent : PdfTable<IEnumerable<EdgeConnectionTableInformation>> {
        private readonly FluentPDF.File.IPdfBuilder                    pdfBuilder;
        private readonly DefaultLanguage                               defaultLanguage  = new DefaultLanguage();
        private readonly MechanicsLanguage                             mechanicsLanguage = new MechanicsLanguage();
        private readonly EdgeConnectionsLanguage                       edgeConnectionsLanguage = new EdgeConnectionsLanguage();
        private readonly DetachEnumConverter                           detachEnumConverter;
        private readonly IUnitOfWork                                   unitOfWork;
        private readonly PdfCanvasTableInitialize                      pdfCanvasTableInitialize;
        private readonly EdgeConnectionService                         edgeConnectionService;
        private readonly IBuildingSelector                             buildingSelector;
        /// <summary>
        /// Stays false until Create has passed its empty check, and from then on it routes Columns
        /// to the canvas initializer instead of a plain table.
        /// </summary>
        private          bool                                          columnBuilderUsed = false;

        /// <summary>
        /// Only stores the dependencies. The three language objects are created by their field
        /// initializers, so every instance has its own set.
        /// </summary>
        public PdfEdgeConnectionsTableOfContent (IPdfBuilder pdfBuilder,
                                                 IUnitOfWork unitOfWork,
                                                 DetachEnumConverter detachEnumConverter,
                                                 PdfCanvasTableInitialize pdfCanvasTableInitialize,
                                                 EdgeConnectionService edgeConnectionService,
                                                 IBuildingSelector buildingSelector) {
            this.pdfBuilder               = pdfBuilder;
            this.unitOfWork               = unitOfWork;
            this.detachEnumConverter      = detachEnumConverter;
            this.pdfCanvasTableInitialize = pdfCanvasTableInitialize;
            this.edgeConnectionService    = edgeConnectionService;
            this.buildingSelector         = buildingSelector;
        }

        /// <summary>
        /// An empty result writes nothing at all, not even the section heading, because the early
        /// return comes before TableHeader.
        /// </summary>
        public void Create () {
            List<EdgeConnectionTableInformation> edgeConnections = this.edgeConnectionService.GetEdgeConnectionInfoForElevation(this.buildingSelector.Shells().GetAll());

            // A list with zero entries ends here, and columnBuilderUsed stays false.
            if (edgeConnections.Count < 1) {
                return;
            }

            // The heading goes in before the table, so on A4 TableHeader can first open a new page
            // when too little room is left. Passing null as the layer name leaves the section off
            // any named layer.
            TableHeader(this.defaultLanguage.EdgeConnections.UppercaseFirst(), null);
            // This must be set before Build or AddToDocumentHere runs, because it decides which
            // builder Columns uses for this table.
            this.columnBuilderUsed = true;
            switch (this.unitOfWork.PrintSettingsRepository.GetPrintFormat()) {
                case PrintFormat.FullSizeFormat:
                    Build(edgeConnections);
                    break;
                case PrintFormat.A4Format:
                    AddToDocumentHere(edgeConnections);
                    break;
                // Only the full-size and A4 formats are handled. Any other print format value
                // throws instead of silently skipping the table.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// This checks only that a context was assigned, so an assigned but empty sequence still
        /// counts as content.
        /// </summary>
        public override bool AnyContent () {
            return this.Context != null;
        }

        /// <summary>
        /// After Create the table goes through the canvas initializer. Otherwise it is added
        /// directly through the PDF builder.
        /// </summary>
        public override ITableBuilder Columns() {
            if (this.columnBuilderUsed) {
                return SetupWithColumnBuilder();
            }

            return SetupSimple();
        }

        private ITableBuilder SetupWithColumnBuilder () {
            // Null is passed as the argument here, matching the null layer name that Create gives
            // TableHeader.
            IColumnBuilder columnBuilder = this.pdfCanvasTableInitialize.InitializeTable(null);

            ConfigureTable(columnBuilder);

            return this.Table;
        }

        /// <summary>
        /// Both setup paths share ConfigureTable, so the column layout stays identical whichever
        /// builder is used.
        /// </summary>
        private ITableBuilder SetupSimple () {
            IColumnAddLayerBuilder columnBuilder = this.pdfBuilder.Add.Table();

            ConfigureTable(columnBuilder);

            return this.Table;
        }

        /// <summary>
        /// This assigns this.Table, which Header and Rows rely on. The thirteen widths add up to
        /// 163, shared out as follows: 5 for the row number, 15 for the colour, 50 for the name, 15
        /// for detach, 8 for each of the six DOF columns and 10 for each of the three count
        /// columns.
        /// </summary>
        private void ConfigureTable(IColumnBuilder columnBuilder) {
            this.Table = columnBuilder.AddColumn().Width(5)
                                      .AddColumn().Width(15)
                                      .AddColumn().Width(50)
                                      .AddColumn().Width(15)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(8)
                                      .AddColumn().Width(10)
                                      .AddColumn().Width(10)
                                      .AddColumn().Width(10)
                                      .Build();

            // Left is the table-wide default alignment. Most header and row cells override it with
            // center per cell.
            this.Table.HorizontalAlignment(HorizontalAlignment.Left);
            this.Table
                .DefaultTextSize(FontSize.Large);
        }

        /// <summary>
        /// The header must span exactly the thirteen columns from ConfigureTable. The top row uses
        /// spans of 3, 7 and 3 (3+7+3 = 13), and the second row has thirteen single cells.
        /// </summary>
        public override ITableBuilder Header() {
            // Adds the Excel export and a bookmark anchored at the table's left top corner, before
            // any header cell is added.
            this.Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();
            // The three arrow and asterisk icons label the horizontal, vertical and other count
            // columns. Their tooltips and Excel text carry the words, because the cell itself
            // shows only the image.
            BlockElementAction iconHorizontal = this.pdfBuilder.Add.Images().FontAwesomeSolid().ArrowsAltH().Size(10).Build();
            BlockElementAction iconVertical = this.pdfBuilder.Add.Images().FontAwesomeSolid().ArrowsAltV().Size(10).Build();
            BlockElementAction iconOther = this.pdfBuilder.Add.Images().FontAwesomeSolid().Asterisk().Size(10).Build();

            // Each spanning cell gives the Excel export a one-column array with as many rows as
            // its span: three for the information and count groups, seven for DOF. The label fills
            // the first entry and empty strings fill the rest. The separator lines under the
            // groups cover indices 0–2, 3–9 and 10 to the last column. The DOF group (3–9)
            // therefore covers detach plus the six Fx' to Mz' columns.
            this.Table.AddTopLine()
                             .AddCell(this.pdfBuilder
                                          .Add.Text(this.defaultLanguage.Information.UppercaseFirst())
                                          .TextStyle.Size(FontSize.Large).Bold().Return()
                                          .Build()).TextAlignment(HorizontalAlignment.Center).ColumnSpan(3).OverwriteValueInExcelExport(new string[,] { { this.defaultLanguage.Information.UppercaseFirst() }, { "" }, { "" } }).Build()
                             .AddCell(this.pdfBuilder
                                          .Add.Text("DOF")
                                          .TextStyle.Size(FontSize.Large).Bold().Return()
                                          .Action.ToolTip(this.mechanicsLanguage.DegreeOfFreedom.UppercaseFirst())
                                          .Build()).ColumnSpan(7).OverwriteValueInExcelExport(new string[,] { { this.mechanicsLanguage.DegreeOfFreedom.UppercaseFirst() }, { "" }, { "" }, { "" }, { "" }, { "" }, { "" } }).Build()
                             .AddCell(this.pdfBuilder
                                          .Add.Text(this.defaultLanguage.NumberOfUses.UppercaseFirst())
                                          .TextStyle.Size(FontSize.Large).Bold().Return()
                                          .Build()).TextAlignment(HorizontalAlignment.Center).ColumnSpan(3).OverwriteValueInExcelExport(new string[,] { { this.defaultLanguage.NumberOfUses.UppercaseFirst() }, { "" }, { "" } }).Build()
                             .AddLineBetween().StartIndex(0).EndIndex(2)
                             .AddLineBetween().StartIndex(3).EndIndex(9)
                             .AddLineBetween().StartIndex(10).ToLastColumn()
                             .AddCell(this.pdfBuilder.Add.Text("#").TextStyle.Size(FontSize.Large).Return().Build()).OverwriteValueInExcelExport("#").Build()
                             .AddCell(this.pdfBuilder.Add.Text(this.defaultLanguage.Color.UppercaseFirst()).TextStyle.Size(FontSize.Large).Return().Build())
                                  .OverwriteValueInExcelExport(this.defaultLanguage.Color.UppercaseFirst()).Build()
                             .AddCell(this.pdfBuilder.Add.Text(this.defaultLanguage.Name.UppercaseFirst()).TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Left).OverwriteValueInExcelExport(this.defaultLanguage.Name.UppercaseFirst()).Build()
                             .AddCell(this.pdfBuilder.Add.Text(this.mechanicsLanguage.Detach.UppercaseFirst()).TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(this.mechanicsLanguage.Detach.UppercaseFirst()).Build()
                             .AddCell(this.pdfBuilder.Add.Text("Fx'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("Fx'").Build()
                             .AddCell(this.pdfBuilder.Add.Text("Fy'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("Fy'").Build()
                             .AddCell(this.pdfBuilder.Add.Text("Fz'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("Fz'").Build()
                             .AddCell(this.pdfBuilder.Add.Text("Mx'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("Mx'").Build()
                             .AddCell(this.pdfBuilder.Add.Text("My'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("My'").Build()
                             .AddCell(this.pdfBuilder.Add.Text("Mz'").TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport("Mz'").Build()
                             .AddCell(iconHorizontal).Action.ToolTip(edgeConnectionsLanguage.Horizontal.UppercaseFirst()).OverwriteValueInExcelExport(edgeConnectionsLanguage.Horizontal.UppercaseFirst()).Build()
                             .AddCell(iconVertical).Action.ToolTip(edgeConnectionsLanguage.Vertical.UppercaseFirst()).OverwriteValueInExcelExport(edgeConnectionsLanguage.Vertical.UppercaseFirst()).Build()
                             .AddCell(iconOther).Action.ToolTip(edgeConnectionsLanguage.Other.UppercaseFirst()).OverwriteValueInExcelExport(edgeConnectionsLanguage.Other.UppercaseFirst()).Build()
                             .AddMidLine().HeaderComplete();

            return this.Table;
        }

        /// <summary>
        /// Emits thirteen cells per entry in the same order as the second header row, and each row
        /// ends with a mid line.
        /// </summary>
        public override ITableBuilder Rows() {
            // The row number starts at 1 and goes up once per entry, so for example the third
            // connection shows 3 in both the PDF and the Excel export.
            int counter = 1;

            foreach (EdgeConnectionTableInformation edgeConnectionTable in this.Context) {
                // Draws a size-20 square in the entry's colour. The Excel export gets the colour
                // value itself instead of the image.
                BlockElementAction icon = this.pdfBuilder.Add.Images().FontAwesomeSolid().SquareFull().Size(20).Color(edgeConnectionTable.Color).Build();

                // Only the number, colour and name cells carry a reference to the connection's
                // Guid, so only those cells link to it. For each of the six DOF cells, the PDF
                // shows a check icon when the direction is not free and empty text when it is
                // free. The Excel export gets 32 for free and 120 otherwise. The free check runs
                // twice per DOF cell, once for the image and once for the export value, so each
                // row makes twelve repository lookups.
                this.Table.AddCell(this.pdfBuilder.Add.Text(counter).TextStyle.Size(FontSize.Large).Return().Build()).Action.ReferenceTo(edgeConnectionTable.EdgeConnection.Guid.ToString()).OverwriteValueInExcelExport(counter).Build()
                    .AddCell(icon).Action.ReferenceTo(edgeConnectionTable.EdgeConnection.Guid.ToString()).OverwriteValueInExcelExport(edgeConnectionTable.Color).Build()
                    .AddCell(this.pdfBuilder.Add.Text(edgeConnectionTable.EdgeConnection.Name.UppercaseFirst()).TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Left).Action.ReferenceTo(edgeConnectionTable.EdgeConnection.Guid.ToString()).OverwriteValueInExcelExport(edgeConnectionTable.EdgeConnection.Name.UppercaseFirst()).Build()
                    .AddCell(this.pdfBuilder.Add.Text(this.detachEnumConverter.ToString(edgeConnectionTable.EdgeConnection.Detach)).TextStyle.Size(FontSize.Large).Return().Build()).TextAlignment(HorizontalAlignment.Center)
                        .OverwriteValueInExcelExport(this.detachEnumConverter.ToString(edgeConnectionTable.EdgeConnection.Detach)).Build()
                    .AddCell(AddForceValueX(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsMovingLocalXFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(AddForceValueY(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsMovingLocalYFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(AddForceValueZ(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsMovingLocalZFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(AddMomentValueX(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsRotationLocalXFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(AddMomentValueY(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsRotationLocalYFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(AddMomentValueZ(edgeConnectionTable.EdgeConnection)).TextAlignment(HorizontalAlignment.Center).OverwriteValueInExcelExport(IsRotationLocalZFree(edgeConnectionTable.EdgeConnection) ? 32 : 120).Build()
                    .AddCell(this.pdfBuilder.Add.Text(edgeConnectionTable.Counts.Horizontal).TextStyle.Size(FontSize.Large).Return().Build()).OverwriteValueInExcelExport(edgeConnectionTable.Counts.Horizontal).Build()
                    .AddCell(this.pdfBuilder.Add.Text(edgeConnectionTable.Counts.Vertical).TextStyle.Size(FontSize.Large).Return().Build()).OverwriteValueInExcelExport(edgeConnectionTable.Counts.Vertical).Build()
                    .AddCell(this.pdfBuilder.Add.Text(edgeConnectionTable.Counts.Other).TextStyle.Size(FontSize.Large).Return().Build()).OverwriteValueInExcelExport(edgeConnectionTable.Counts.Other).Build()
                    .AddMidLine();

                // The counter goes up only after the row is complete, so the number stays in step
                // with the order of the context.
                counter++;
            }

            return this.Table;
        }

        /// <summary>
        /// All six Add…Value helpers pass their stiffness's free state to AddValue and differ only
        /// in which free check they call.
        /// </summary>
        private BlockElementAction AddForceValueX(IEdgeConnection edgeConnection) {
            return AddValue(IsMovingLocalXFree(edgeConnection));
        }

        private BlockElementAction AddForceValueY(IEdgeConnection edgeConnection) {
            return AddValue(IsMovingLocalYFree(edgeConnection));
        }

        private BlockElementAction AddForceValueZ(IEdgeConnection edgeConnection) {
            return AddValue(IsMovingLocalZFree(edgeConnection));
        }

        private BlockElementAction AddMomentValueX(IEdgeConnection edgeConnection) {
            return AddValue(IsRotationLocalXFree(edgeConnection));
        }

        private BlockElementAction AddMomentValueY(IEdgeConnection edgeConnection) {
            return AddValue(IsRotationLocalYFree(edgeConnection));
        }

        private BlockElementAction AddMomentValueZ(IEdgeConnection edgeConnection) {
            return AddValue(IsRotationLocalZFree(edgeConnection));
        }

        /// <summary>
        /// A free direction still returns a text element, an empty one, so each row keeps exactly
        /// thirteen cells and the columns stay aligned.
        /// </summary>
        private BlockElementAction AddValue(bool isFree) {
            if (isFree) {
                return this.pdfBuilder.Add.Text("").Build();
            }

            return GetCheckIcon();
        }
        
        /// <summary>
        /// Reads the stiffness from the copy the repository returns for the same Guid, not from the
        /// object passed in. A Guid the repository cannot resolve would fail here when Stiffnesses
        /// is dereferenced. The five checks below work the same way for the other directions.
        /// </summary>
        private bool IsMovingLocalXFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.MovingLocalX.IsFree();
        }

        private bool IsMovingLocalYFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.MovingLocalY.IsFree();
        }

        private bool IsMovingLocalZFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.MovingLocalZ.IsFree();
        }

        private bool IsRotationLocalXFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.RotationLocalX.IsFree();
        }

        private bool IsRotationLocalYFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.RotationLocalY.IsFree();
        }

        private bool IsRotationLocalZFree(IEdgeConnection edgeConnection) {
            IEdgeConnection edgeConnectionFromDb = this.unitOfWork.EdgeConnectionRepository.Get(edgeConnection.Guid);

            return edgeConnectionFromDb.Stiffnesses.RotationLocalZ.IsFree();
        }

        /// <summary>
        /// The check icon is size 10, the same size as the header icons.
        /// </summary>
        private BlockElementAction GetCheckIcon() {
            return this.pdfBuilder.Add.Images().FontAwesomeSolid().Check().Size(10).Build();
        }

        /// <summary>
        /// A null content becomes an empty heading. Here layerName is passed through as given, and
        /// Create passes null.
        /// </summary>
        private void TableHeader(string content, string layerName) {
            // Only A4 output checks the space left on the page. Full-size output always continues
            // on the current canvas.
            if (this.unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format) {
                // If less than 50 units of effective height remain, a new landscape A3 page
                // starts, so the heading is not placed at the bottom edge.
                if (this.pdfBuilder.Get.GetRemainingEffectivePaperArea().Y < 50) {
                    this.pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape();
                }

                // Places a canvas at the current position with a shape that only moves to (0, 0).
                // This gives the section below a last element to position itself against.
                this.pdfBuilder.Add.Canvas().HereAt(0).AddShape().MoveTo(0, 0).Build();
            }

            // The heading is placed 10 units below the last element, anchored at its left top and
            // centred vertically. Its section number is removed, so it does not take part in
            // section numbering.
            this.pdfBuilder
                .ContinueCanvas()
                .AddSection()
                .SectionType(FluentPDF.Enum.SectionType.Section)
                .InsertionPoint().RelativeToLast()
                .Offset(0, -10)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(content ?? "")
                .VerticalAlignment(VerticalAlignment.Middle)
                .AddToLayer(layerName)
                .RemoveSectionNumber(true)
                .Build();
        }
    }
}
