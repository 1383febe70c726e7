/*
 * Renders the load cases of one load combination as a three-column PDF table: partial coefficient,
 * load case name, and a marker for cases that include self weight. Columns builds the table from
 * the context's table builder and stores it in Table, and Header and Rows then add cells to that
 * same table, so Columns has to run first. Rows looks up each row's load case through the unit of
 * work before writing it.
 */
using Domain.DataTransferObject.Enums;
using Domain.Language.LoadCombinations;
using Common.Language.Mechanics;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Style;
using FluentPDF.Table;
using Common.ExtensionMethods;
using FluentPDF.Enum;
using PREFAB.Print.LoadInformation.LoadCase;

namespace WelveTia.Print.LoadInformation.LoadCase
{
	public class LoadCasePdfTable : PREFAB.Print.Tables.PdfTable<LoadCaseTableContext>
    {
		private readonly IPdfBuilder pdfBuilder;
		private readonly IUnitOfWork unitOfWork;
		private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
		private readonly LoadCombinationsLanguage loadCombinationsLanguage = new LoadCombinationsLanguage();

		public LoadCasePdfTable(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork)
		{
			this.pdfBuilder = pdfBuilder;
			this.unitOfWork = unitOfWork;
		}

		/// <summary>
		/// Never reports the table as empty, even when Context.Rows holds no rows.
		/// </summary>
		public override bool AnyContent()
		{
			return true;
		}


		public override ITableBuilder Columns()
		{
			// The column order set here is the order in which Header and Rows add their cells:
			// coefficient, load name, self-weight marker.
			Table = Context
				.TableBuilder
				.AddColumn().Width(20).TextAlignment(HorizontalAlignment.Right)
				.AddColumn().Width(50).TextAlignment(HorizontalAlignment.Center)
				.AddColumn().Width(10).TextAlignment(HorizontalAlignment.Right)
				.Build();
		    
			return Table;
		}

		public override ITableBuilder Header()
		{
			// The PDF header shows the γ symbol and an icon. The Excel export gets the language
			// texts instead, and the icon column gets its short text there, with the long text as
			// a tooltip.
			return
				Table
					.AddCell("γ")
					.OverwriteValueInExcelExport(loadCombinationsLanguage.PartialCoefficent)
					.Build()
					.AddCell(pdfBuilder.Add.Text(mechanicsLanguage.Load.UppercaseFirst()).TextStyle.Size(FontSize.Normalsize).Return().Build())
					.OverwriteValueInExcelExport(mechanicsLanguage.Load.UppercaseFirst())
					.Build()
					.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().WeightHanging().Build())
					.Action.ToolTip(loadCombinationsLanguage.DeadLoadIncluded)
					.OverwriteValueInExcelExport(loadCombinationsLanguage.DeadLoadIncludedShort)
					.Build();
		}
		
		public override ITableBuilder Rows()
		{
			foreach (var loadCombinationLoadCase in Context.Rows)
			{
				var loadCase = unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase);
				Table
					.AddCell(loadCombinationLoadCase.Coefficient)
					.Build()
					.AddCell(loadCase.Name)
					.Build();

				// Self-weight cases get a small check icon, exported to Excel as "X". Other cases
				// skip one cell so that each row still fills all three columns and the next
				// coefficient lands in the first column.
				if (loadCase.SelfWeight)
				{
					Table.AddCell(
						pdfBuilder.Add.Images().FontAwesomeSolid().Check().Size(FontSize.Scriptsize).Build())
							.OverwriteValueInExcelExport("X")
						.Build();
				}
				else
				{
					Table.SkipCells(1);
				}
			}
			return Table;
		}
	}
}
