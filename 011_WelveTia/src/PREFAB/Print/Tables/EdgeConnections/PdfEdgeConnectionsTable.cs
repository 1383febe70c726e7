/*
 * Lays out one edge connection from Context as a five-column PDF table, with a value set for each
 * cell's Excel export. Columns creates Table and sets its reference name, and Header and Rows work
 * on that same Table, so Columns must run first. Rows draws the header area: a colour swatch with
 * the name, then Detach and Friction, then a two-row degree-of-freedom header with Stiffness and
 * Plastic limits groups, each split into C and T. It then adds six data rows, three moving and
 * three rotating, each with four numbers. The two private helpers format each number, and the
 * plastic-limit helper also handles missing and very large values.
 */
using System;
using System.Linq;
using PREFAB.Print.Tables;
using FluentPDF.File;
using Common.ExtensionMethods;
using Common.Math;
using PREFAB.Print.Tables.Bars.TableOfContent;
using Common.Language.Mechanics;
using Domain.Language.EdgeConnections;

namespace PREFAB.Print.Tables.EdgeConnections
{
    /// <summary>
    /// Renders the edge connection held in the inherited Context, which is an
    /// EdgeConnectionTableInformation, into the inherited Table through the PdfTable override
    /// sequence.
    /// </summary>
    public class PdfEdgeConnectionsTable : PdfTable<EdgeConnectionTableInformation>
    {
        /// <summary>
        /// Every text, image, canvas and nested table in this class is created through this
        /// builder.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;
        /// <summary>
        /// Turns the connection's Detach value into the text used in both the PDF cell and the
        /// Excel export.
        /// </summary>
        private readonly DetachEnumConverter detachEnumConverter;

        /// <summary>
        /// Supplies the localized "name" label for the first info row, while the two language
        /// objects below supply the edge-connection and mechanics labels.
        /// </summary>
        private readonly Common.Language.Default.DefaultLanguage defaultLanguage =
            new Common.Language.Default.DefaultLanguage();

        private readonly EdgeConnectionsLanguage edgeConnectionsLanguage = new EdgeConnectionsLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfEdgeConnectionsTable(IPdfBuilder pdfBuilder, DetachEnumConverter detachEnumConverter)
        {
            this.pdfBuilder = pdfBuilder;
            this.detachEnumConverter = detachEnumConverter;
        }


        /// <summary>
        /// Reports content whenever a context is assigned; it does not check EdgeConnection, which
        /// Columns and Rows dereference.
        /// </summary>
        public override bool AnyContent()
        {
            return Context != null;
        }

        public override FluentPDF.Table.ITableBuilder Columns()
        {
            // Column 0 holds the row labels (width 15), columns 1 and 2 the stiffness C and T
            // values (25 each), and columns 3 and 4 the plastic-limit C and T values (30 each).
            // The five widths match the five cells added in every data row.
            Table = pdfBuilder.Add.Table()
                .AddColumn().Width(15)
                .AddColumn().Width(25)
                .AddColumn().Width(25)
                .AddColumn().Width(30)
                .AddColumn().Width(30)
                .Build().HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Left);

            Table.DefaultTextSize(FluentPDF.Enum.FontSize.Normalsize);
            // Names the table after the connection's Guid, the same Guid that Rows uses to build
            // its image key.
            Table.ReferenceName = Context.EdgeConnection.Guid.ToString();
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Header()
        {
            // Keeps the whole table from being split across a page break.
            Table.NoPageBreak = true;
            return Table;
        }

        public override FluentPDF.Table.ITableBuilder Rows()
        {
            // Produces "guid=" followed by the Guid in its default hyphenated form. The filled
            // canvas shape below is stored as an image under this key.
            var key = string.Format("guid={0}", Context.EdgeConnection.Guid);
            pdfBuilder.Add.Canvas().HereAt(0)
                .AddShape()
                .MoveTo(0, 0)
                .LineTo(0, 5)
                .MoveTo(10, 5)
                .MoveTo(10, 0)
                .Close().Set().Fill(Context.Color)
                .Build().StoreAsImage(key);
            
            // A solid square icon in the connection's colour, sized 20. It fills the first cell of
            // the name row and is exported to Excel as an empty string.
            var edgeColor = pdfBuilder.Add.Images().FontAwesomeSolid()
                .SquareFull().Size(20).Color(Context.Color).Build();
            
            // Registers the table for Excel export and puts its bookmark location at the top-left
            // corner.
            Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();


            // Each of the three info rows (name, detach, friction) uses all five columns: a first
            // cell (the icon, or blank), a bold label, and a value spanning 3 columns. The export
            // array for a spanned cell has one entry per spanned column, with the value first and
            // blanks after it. The DOF cell spans two rows, so the second header row needs only
            // four cells: C, T, C, T, with Compression and Tension tooltips. Each group header is
            // a nested borderless two-column table, so the bold label and the plain unit text sit
            // side by side. The export text writes the unit superscript directly as m².
            Table.AddTopLine().AddCell(edgeColor)
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).OverwriteValueInExcelExport("")
                .Build().AddCell(pdfBuilder.Add.Text(defaultLanguage.Name.UppercaseFirst()).TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build())
                .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(defaultLanguage.Name.UppercaseFirst())
                .Build().AddCell(pdfBuilder.Add.Text(Context.EdgeConnection.Name).TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(new string[,] { { Context.EdgeConnection.Name }, { "" }, { "" } })
                .ColumnSpan(3).Build()
                .AddCell("").TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).OverwriteValueInExcelExport("")
                .Build().AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Detach.UppercaseFirst()).TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(mechanicsLanguage.Detach.UppercaseFirst())
                .Build().AddCell(pdfBuilder.Add.Text(detachEnumConverter.ToString(Context.EdgeConnection.Detach))
                    .TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(new string[,] { { detachEnumConverter.ToString(Context.EdgeConnection.Detach) }, { "" }, { "" } })
                .ColumnSpan(3)
                .Build().AddCell("").TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).OverwriteValueInExcelExport("")
                .Build().AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Friction.UppercaseFirst()).TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(mechanicsLanguage.Friction.UppercaseFirst())
                .Build().AddCell(pdfBuilder.Add.Text(Context.EdgeConnection
                    .FrictionCoefficient)
                    .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left).OverwriteValueInExcelExport(new string[,] { { Context.EdgeConnection.FrictionCoefficient.ToString() }, { "" }, { "" } })
                .ColumnSpan(3)
                .Build()
                .AddTopLine()
                .AddCell(pdfBuilder.Add.Text("DOF")
                    .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return()
                    .Action.ToolTip(mechanicsLanguage.DegreeOfFreedom.UppercaseFirst()).Build()).RowSpan(2)
                .OverwriteValueInExcelExport(new string[,] { { mechanicsLanguage.DegreeOfFreedom.UppercaseFirst() }, { "" } })
                .Build().AddCell(pdfBuilder.Add.Table()
                    .AddColumn().Width(-1)
                    .AddColumn().Width(-1).Build()
                    .AddCell(pdfBuilder.Add.Text().Append(mechanicsLanguage.Stiffness.UppercaseFirst()).TextStyle
                        .Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                        .Margin.SetAll(0)
                        .Padding.SetAll(0)
                    .Build().AddCell(pdfBuilder.Add.Text().Append(", kN/m")
                        .AppendMathSuperscript("2")
                        .Append(", kN/\x00B0").TextStyle
                        .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                        .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                        .Margin.SetAll(0)
                        .Padding.SetAll(0).Build().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).ColumnSpan(2)
                .OverwriteValueInExcelExport(new string[,] { { mechanicsLanguage.Stiffness.UppercaseFirst() + ", kN/m\x00B2, kN/\x00B0" }, { "" } })
                .Build().AddCell(pdfBuilder.Add.Table()
                        .AddColumn().Width(-1)
                        .AddColumn().Width(-1).Build()
                        .AddCell(pdfBuilder.Add.Text().Append(mechanicsLanguage.PlasticLimits.UppercaseFirst()).TextStyle
                            .Size(FluentPDF.Enum.FontSize.Normalsize).Bold().Return().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                            .Margin.SetAll(0)
                            .Padding.SetAll(0)
                            .Build().AddCell(pdfBuilder.Add.Text().Append(", kN/m, kNm/m").TextStyle
                                .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Build())
                            .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                            .Margin.SetAll(0)
                            .Padding.SetAll(0).Build().Build()).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center).ColumnSpan(2)
                .OverwriteValueInExcelExport(new string[,] { { mechanicsLanguage.PlasticLimits.UppercaseFirst() + ", kN/m, kNm/m" }, { "" } })
                    .Build()
                .AddLineBetween().StartIndex(1).EndIndex(2)
                .AddLineBetween().StartIndex(3).ToLastColumn()
                .AddCell(pdfBuilder.Add.Text().AppendMath("C").TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Action
                    .ToolTip(mechanicsLanguage.Compression.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("C")
                .Build().AddCell(pdfBuilder.Add.Text().AppendMath("T")
                    .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Return().Action
                    .ToolTip(mechanicsLanguage.Tension.UppercaseFirst()).Build()).OverwriteValueInExcelExport("T")
                .Build().AddCell(pdfBuilder.Add.Text().AppendMath("C").TextStyle
                    .Size(FluentPDF.Enum.FontSize.Normalsize).Return().Action
                    .ToolTip(mechanicsLanguage.Compression.UppercaseFirst()).Build())
                .OverwriteValueInExcelExport("C")
                .Build().AddCell(pdfBuilder.Add.Text().AppendMath("T")
                    .TextStyle.Size(FluentPDF.Enum.FontSize.Normalsize).Return().Action
                    .ToolTip(mechanicsLanguage.Tension.UppercaseFirst()).Build()).OverwriteValueInExcelExport("T")
                .Build().AddMidLine().AddMidLine();


            // Each data row adds a label and then four values in header order: stiffness Negative
            // under C, stiffness Positive under T, then plastic limit Negative and Positive. Five
            // cells fill the five columns, so the next AddCell starts a new row.
            Table.AddCell(pdfBuilder.Add.Text().Append("Kx\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize).Return()
                .Build()).OverwriteValueInExcelExport("Kx\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalX.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalX.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalX.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalX.Positive);
            Table.AddCell(pdfBuilder.Add.Text().Append("Ky\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize).Return()
                .Build()).OverwriteValueInExcelExport("Ky\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalY.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalY.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalY.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalY.Positive);
            Table.AddCell(pdfBuilder.Add.Text().Append("Kz\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize)
                .Return().Build()).OverwriteValueInExcelExport("Kz\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalZ.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.MovingLocalZ.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalZ.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.MovingLocalZ.Positive);

            // The three rotational rows follow the same five-cell pattern as the moving rows
            // above.
            Table.AddCell(pdfBuilder.Add.Text().Append("Cx\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize)
                .Return()
                .Build()).OverwriteValueInExcelExport("Cx\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalX.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalX.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalX.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalX.Positive);
            Table.AddCell(pdfBuilder.Add.Text().Append("Cy\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize).Return()
                .Build()).OverwriteValueInExcelExport("Cy\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalY.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalY.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalY.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalY.Positive);
            Table.AddCell(pdfBuilder.Add.Text().Append("Cz\'").TextStyle
                .Size(FluentPDF.Enum.FontSize.Normalsize).Return()
                .Build()).OverwriteValueInExcelExport("Cz\'").Build();
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalZ.Negative);
            AddStiffnessValueToTable(Context.EdgeConnection.Stiffnesses.RotationLocalZ.Positive);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalZ.Negative);
            AddPlasticLimitValueToTable(Context.EdgeConnection.PlasticLimits.RotationLocalZ.Positive);

            // Closes the last data row with a line, leaves a bottom margin of 15 before following
            // content, and marks the header as complete.
            Table.AddMidLine();
            Table.Margin.SetBottom(15);
            Table.HeaderComplete();
            return Table;
        }

        /// <summary>
        /// Assumes every stiffness component has a value: reading Value on a null double? throws
        /// InvalidOperationException. The PDF shows the scientific-notation element, while Excel
        /// receives the raw double.
        /// </summary>
        private void AddStiffnessValueToTable(double? value)
        {
            Table.AddCell(ScientificStringPdfElement.ToScientificString(pdfBuilder, value.Value)).OverwriteValueInExcelExport(value.Value).Build();
        }

        /// <summary>
        /// Fills one plastic-limit cell in one of three ways, depending on the value.
        /// </summary>
        private void AddPlasticLimitValueToTable(double? value)
        {
            // A missing limit shows "-" and sets no export overwrite value, unlike the other two
            // branches.
            if (!value.HasValue)
            {
                Table.AddCell("-").Build();
                return;
            }
            // For values of 1,000,000 and above, such as 2,500,000, the cell shows the infinity
            // image, while Excel still receives 2500000. A value of 999,999.9 falls through to
            // scientific notation.
            if (value >= 1000000)
            {
                // The SVG is read from the resource "PREFAB.Resources.infinity.svg" embedded in
                // the executing assembly, on each call. It is registered under the name
                // "infinityIcon" and is 1.5 high with no padding or margin.
                Table.AddCell(pdfBuilder.Add.Images().ImageFromStream()
                        .ReadStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.infinity.svg"), FluentPDF.Enum.ImageType.Svg ,"infinityIcon")
                        .Height(1.5).HorizontalAlignment(FluentPDF.Enum.HorizontalAlignment.Center).Build())
                    .Padding.SetAll(0)
                    .Margin.SetAll(0)
                    .TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                    .OverwriteValueInExcelExport(value.Value)
                    .Build();
            }
            else
            {
                // Below the threshold, the cell is formatted the same way as a stiffness value:
                // scientific notation in the PDF and the raw number in the export.
                Table.AddCell(ScientificStringPdfElement.ToScientificString(pdfBuilder, value.Value))
                    .OverwriteValueInExcelExport(value.Value).Build();
            }
        }
    }
}
