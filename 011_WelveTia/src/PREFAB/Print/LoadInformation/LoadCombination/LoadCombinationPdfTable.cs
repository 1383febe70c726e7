/*
 * Builds the load combination table with number, name and type columns, then the columns of a
 * shared LoadCasePdfTable, then an equilibrium column when the print settings ask for it. Call
 * SetData first. It points the load case table at the same table builder, so the two tables'
 * columns, headers and cells fill one table. Columns must run before Header and Rows, because it
 * sets Table. Rows walks the combination Guids and loads each one from the repository. It writes
 * one row per load case, and the combination cells and the equilibrium cell span all of that
 * combination's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.Language.LoadCombinations;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.File;
using PREFAB.Print.LoadCombinationInformation;
using PREFAB.Print.LoadInformation.LoadCase;
using WelveTia.Print.LoadInformation.LoadCase;
using PREFAB.Print.Tables;
using FluentPDF.Table;

namespace PREFAB.Print.LoadInformation.LoadCombination
{
    public class LoadCombinationPdfTable : PdfTable<LoadCombinationTableContext>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly LoadCasePdfTable loadCasePdfTable;
        private readonly ILoadCombinationManager loadCombinationManager;

        /// <summary>
        /// Set in Rows. It stays empty when the equilibrium check is off; otherwise it holds the
        /// manager's result keyed by combination Guid, which CreateLoadCaseRow indexes directly.
        /// </summary>
        private Dictionary<Guid, bool> inEquilibrium;

        private LoadCombinationTableContext context;
        /// <summary>
        /// Shared with loadCasePdfTable; its Rows list is replaced before each
        /// loadCasePdfTable.Rows call, so the nested table writes one load case at a time.
        /// </summary>
        private LoadCaseTableContext loadCaseContext;

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly LoadCombinationsLanguage loadCombinationsLanguage = new LoadCombinationsLanguage();

        public LoadCombinationPdfTable(
            IPdfBuilder pdfBuilder,
            IUnitOfWork unitOfWork,
            LoadCasePdfTable loadCasePdfTable,
            ILoadCombinationManager loadCombinationManager
        )
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.loadCasePdfTable = loadCasePdfTable;
            this.loadCombinationManager = loadCombinationManager;
        }

        public override IPdfTable<LoadCombinationTableContext> SetData(LoadCombinationTableContext data)
        {
            this.context = data;

            // Starts with no rows and shares the builder, so the load case table adds its columns
            // and cells into this table instead of a separate one.
            loadCaseContext = new LoadCaseTableContext()
            {
                Rows = new List<ILoadCombinationLoadCase>(),
                TableBuilder = data.TableBuilder
            };
            loadCasePdfTable.SetData(loadCaseContext);

            return this;
        }

        /// <summary>
        /// Always reports content, so the table is emitted even when context.Rows is empty; Rows
        /// then writes only the bottom line.
        /// </summary>
        public override bool AnyContent()
        {
            return true;
        }

        public override ITableBuilder Columns()
        {
            var tableBuilder = context.TableBuilder;
            // Widths 10, 50 and 30 for number, name and type; the load case columns follow, then
            // the optional equilibrium column of width 10. Header and each row must add cells in
            // this same order.
            tableBuilder.AddColumn().Width(10).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left)
                .AddColumn().Width(50).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Center)
                .AddColumn().Width(30).Build();

            loadCasePdfTable.Columns();

            // The same print setting decides whether Header adds the equilibrium heading and
            // whether the first row of each combination adds the equilibrium cell, so column and
            // cell counts stay in step.
            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                tableBuilder
                    .AddColumn().Width(10).TextAlignment(FluentPDF.Enum.HorizontalAlignment.Left);
            }

            Table = tableBuilder.Build();
            return Table;
        }

        public override ITableBuilder Header()
        {
            Table.AddExcelExport().AddBookmarkLocation().LeftTopCorner();
            Table.AddTopLine().AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().Hashtag().Build())
                .OverwriteValueInExcelExport("#").Build()
                .AddCell(pdfBuilder.Add.Text(mechanicsLanguage.LoadCombination).TextStyle.Size(FluentPDF.Enum.FontSize.Large).Return().Build())
                .OverwriteValueInExcelExport(mechanicsLanguage.LoadCombination).Build()
                .AddCell(pdfBuilder.Add.Text(loadCombinationsLanguage.LoadCombinationType).TextStyle.Size(FluentPDF.Enum.FontSize.Large).Return().Build())
                .OverwriteValueInExcelExport(loadCombinationsLanguage.LoadCombinationType)
                .Build();

            // The load case headings go between the type heading and the equilibrium icon,
            // matching the column order set in Columns.
            loadCasePdfTable.Header();

            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                Table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().BalanceScale().Build())
                    .OverwriteValueInExcelExport(mechanicsLanguage.Equilibrium.UppercaseFirst()).Build();
            }

            Table.AddMidLine();

            return Table;
        }

        public override ITableBuilder Rows()
        {
            var isFirst = true;
            // Reset on each call so results from an earlier call are not reused.
            inEquilibrium = new Dictionary<Guid, bool>();
            if (unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                inEquilibrium = loadCombinationManager.IsLoadCombinationsInEquilibrium();
            }

            // We need to enumerate one element at a time. This is due to a potential OutOfMemoryException when we have lots of data.
            foreach (var loadCombinationGuid in context.Rows)
            {
                // A mid line separates consecutive combinations; none comes before the first, and
                // the bottom line after the loop closes the table.
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    Table.AddMidLine();
                }

                CreateLoadCombination(Table, loadCombinationGuid);
            }

            return Table.AddBottomLine();
        }

        private void CreateLoadCombination(ITableBuilder tableBuilder, Guid loadCombinationGuid)
        {
            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);
            // Materialized so the count is known before the loop, because it becomes the row span.
            // Example: a combination with three load cases gives three rows, and the first row
            // carries number, name and type cells spanning all three.
            var loadCombinationLoadCases = unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid).ToList();
            var isFirst = true;
            var numberOfRows = loadCombinationLoadCases.Count;
            foreach (var loadCombinationLoadCase in loadCombinationLoadCases)
            {
                if (isFirst)
                {
                    // Only the first row gets the combination, so the spanning cells are written
                    // once; a combination with no load cases writes nothing.
                    CreateLoadCaseRow(tableBuilder, loadCombinationLoadCase, numberOfRows, loadCombination);
                    isFirst = false;
                }
                else
                {
                    CreateLoadCaseRow(tableBuilder, loadCombinationLoadCase, numberOfRows);
                }
            }
        }

        private void CreateLoadCaseRow(ITableBuilder tableBuilder, ILoadCombinationLoadCase loadCombinationLoadCase,
            int numberOfRows, ILoadCombination loadCombination = null)
        {
            if (loadCombination != null)
            {
                // The name cell is marked as the reference target for the combination Guid and
                // links to "Control" plus that Guid.
                tableBuilder.AddCell(loadCombination.Number).MaxWidthToCellSize().RowSpan(numberOfRows).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build()
                    .AddCell(loadCombination.Name).MaxWidth(50).ReferenceForThis(loadCombination.Guid.ToString()).Action
                    .ReferenceTo("Control" + loadCombination.Guid).VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).RowSpan(numberOfRows).Build()
                    .AddCell(LoadCombinationType(loadCombination.LoadCombinationType)).RowSpan(numberOfRows)
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
            }

            // A new one-item list makes the load case table write only this load case's cells into
            // the current row.
            loadCaseContext.Rows = new List<ILoadCombinationLoadCase>() { loadCombinationLoadCase };
            loadCasePdfTable.Rows();

            // Added only on the first row, after the load case cells, so it lands in the last
            // column and spans every row of the combination; a Guid missing from inEquilibrium
            // makes the indexer throw KeyNotFoundException.
            if (loadCombination != null && unitOfWork.PrintSettingsRepository.GetPrintEquilibriumCheck())
            {
                // Shows an approved icon and Yes in the Excel export when the combination is in
                // equilibrium, otherwise a warning icon and No; the cell links to the same
                // "Control" reference as the name cell.
                tableBuilder.AddCell(pdfBuilder.Add.Images()
                        .InformationImageType(inEquilibrium[loadCombination.Guid]
                            ? FluentPDF.Enum.InfoType.Approved
                            : FluentPDF.Enum.InfoType.Warning).Build()).Action.ReferenceTo("Control" + loadCombination.Guid)
                    .OverwriteValueInExcelExport(inEquilibrium[loadCombination.Guid]
                        ? defaultLanguage.Yes.UppercaseFirst()
                        : defaultLanguage.No.UppercaseFirst()).RowSpan(numberOfRows)
                    .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Middle).Build();
            }
        }

        /// <summary>
        /// Maps each of the six combination types to its localized label; any other value throws
        /// ArgumentOutOfRangeException. LoadCombinationChapterPage also calls it for its type line.
        /// </summary>
        public string LoadCombinationType(LoadCombinationType loadCombinationType)
        {
            switch (loadCombinationType)
            {
                case global::DataStructureDimension.Enums.LoadCombinationType.Characteristic:
                    return loadCombinationsLanguage.Characteristic;
                case global::DataStructureDimension.Enums.LoadCombinationType.Frequent:
                    return loadCombinationsLanguage.Frequent;
                case global::DataStructureDimension.Enums.LoadCombinationType.QuasiPermanent:
                    return loadCombinationsLanguage.QuasiPermanent;
                case global::DataStructureDimension.Enums.LoadCombinationType.Ultimate:
                    return loadCombinationsLanguage.Ultimate;
                case global::DataStructureDimension.Enums.LoadCombinationType.Accident:
                    return loadCombinationsLanguage.Accident;
                case global::DataStructureDimension.Enums.LoadCombinationType.AccidentSeismic:
                    return loadCombinationsLanguage.AccidentSeismic;
                default:
                    throw new ArgumentOutOfRangeException(nameof(loadCombinationType), loadCombinationType, null);
            }
        }
    }
}
