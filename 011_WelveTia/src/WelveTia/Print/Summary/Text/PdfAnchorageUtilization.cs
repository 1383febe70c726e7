/*
 * PdfAnchorageUtilization writes two result rows into the currently open PDF canvas: the highest
 * tension utilization and the highest compression utilization over all load combinations for the
 * selected building's rebar anchorages. Each row has a caption placed 2 units below the previous
 * item, followed by a two-column table that holds a status icon and the ratio formula with its
 * percentage. When the value is above the decimal-precision threshold, the icon carries a tooltip
 * naming the element, storey and governing load combination, if tooltips are enabled. Everything
 * is added through ContinueCanvas, so a canvas must already be open on pdfBuilder when Create is
 * called.
 */
using System;
using Common.ExtensionMethods;
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Domain.Language.Printing;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Selector;
using Domain.Settings;
using Domain.UnitOfWork;
using WelveTia.Services.EnumConverters.Loads;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;

namespace WelveTia.Print.Summary.Text
{
	public class PdfAnchorageUtilization
	{
		private readonly IPdfBuilder                         pdfBuilder;
		private readonly IBuildingSelector                   buildingSelector;
		private readonly IUnitOfWork                         unitOfWork;
		private readonly IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager;
		private readonly IDecimalSettings                    decimalSettings;
		private readonly PrintingLanguage                    printingLanguage          = new PrintingLanguage();
		private readonly ArchitectureLanguage                architectureLanguage      = new ArchitectureLanguage();
		private readonly MechanicsLanguage                   mechanicsLanguage         = new MechanicsLanguage();
		private readonly BuildingElementsLanguage            buildingElementsLanguage  = new BuildingElementsLanguage();
		private readonly DefaultLanguage                     defaultLanguage           = new DefaultLanguage();

		public PdfAnchorageUtilization( IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IAnchorageCapacityUtilizationManager anchorageCapacityUtilizationManager, IDecimalSettings decimalSettings )
		{
			this.pdfBuilder                        = pdfBuilder;
			this.buildingSelector                  = buildingSelector;
			this.unitOfWork                        = unitOfWork;
			this.anchorageCapacityUtilizationManager     = anchorageCapacityUtilizationManager;
			this.decimalSettings                   = decimalSettings;
		}
		
		public void Create()
		{
			// Tension is written first, so the compression caption and table are positioned
			// relative to the tension table.
			MaximumTensionUtilization();
			MaximumCompressionUtilization();
		}

		private void MaximumTensionUtilization()
		{
			// The manager first selects the anchorage with the largest tension utilization and
			// then returns that utilization as a fraction. Multiplying by 100 turns it into a
			// percentage, so 0.87 becomes 87.
			var anchorageWithMaximumTensionUtilization   = anchorageCapacityUtilizationManager.AnchorageMaximumTensionUtilizationAllLoadCombinations( buildingSelector.Bars().GetRebarAnchorage() );
			var maximumTensionUtilization                = anchorageCapacityUtilizationManager.TensionUtilizationAllLoadCombinations( anchorageWithMaximumTensionUtilization )*100;
			
			// The comparison is strict: exactly 100 % still gets the approved icon, while 100.01 %
			// gets the error icon.
			var image 		= pdfBuilder.Add.Images().InformationImageType( maximumTensionUtilization > 100 ? InfoType.Error : InfoType.Approved ).Build();
			// Produces the text "T_Ed / T_Rd = <value> %", with Ed and Rd as math subscripts.
			var text 		= pdfBuilder.Add.Text().AppendMath("T").AppendMathSubscript("Ed").AppendMath("/ T").AppendMathSubscript("Rd").AppendEqual().Append( maximumTensionUtilization ).Append(" %").GetText();

			// The caption is excluded from global scaling, so its size does not follow any scaling
			// applied to the canvas.
			pdfBuilder.ContinueCanvas()
			          .AddText()
			          .InsertionPoint().RelativeToLast()
			          .Offset( 0, -2 )
			          .RectanglePosition( LocationRectangle.LeftMiddle )
			                .Append( printingLanguage.MaximumTensionAnchorageUtilization )
			                .VerticalAlignment( VerticalAlignment.Middle )
			                .Scaling.ExcludeFromGlobalScaling()
			          .Build();

			// The threshold is 10 to the power of minus the configured number of decimals. With 2
			// decimals it is 0.01, so a utilization of 0.004 % counts as zero. In that case the
			// row shows an approved icon without a tooltip.
			if(Math.Abs(maximumTensionUtilization) > Math.Pow( 10, -decimalSettings.Values()))
				UtilizationTable()
						.AddCell( image )
						.Action.ToolTip(MaximumTensionUtilizationToolTip( anchorageWithMaximumTensionUtilization ), Fonts.Regular )
						.Build()
						.AddCell( text )
						.Build().AddToDocumentHere();
			else
				UtilizationTable()
						.AddCell( pdfBuilder.Add.Images().InformationImageType( InfoType.Approved ).Build() )
						.Build()
						.AddCell( text )
						.Build().AddToDocumentHere();
		}

		/// <summary>
		/// Returns null when tooltips are turned off in print settings. Otherwise it builds a
		/// four-line text: element, storey, load combination type and load combination name.
		/// </summary>
		private string MaximumTensionUtilizationToolTip( IAnchorage elementWithMaximumTensionUtilization )
		{
			if( unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false )
				return null;

			// The value returned by the manager for the governing tension load combination is
			// resolved to the full load combination through the repository.
			var loadCombination             = unitOfWork.LoadCombinationRepository.Get( anchorageCapacityUtilizationManager.GetMaximumTensionUtilizationLoadCombination(elementWithMaximumTensionUtilization) );

			return pdfBuilder.Add.Text( buildingElementsLanguage.Element.UppercaseFirst() + " - " + elementWithMaximumTensionUtilization.Truss.Element.Name )
											   .AppendLine()
											   .AppendLine( architectureLanguage.Storey.UppercaseFirst()     + " - " + elementWithMaximumTensionUtilization.Truss.GetStorey().Name )
											   .AppendLine( mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +  defaultLanguage.Type + " - " + new LoadCombinationStringConverter().GetLoadCombinationTypeName( loadCombination.LoadCombinationType ) )
											   .Append	  ( (mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +  loadCombination.NameId()).AbbreviationLongString( 75 ) )
											   .GetText();
		}

		private void MaximumCompressionUtilization()
		{
			// Works the same way as the tension row but uses the compression selection, and its
			// text shows C_Ed / C_Rd.
			var anchorageWithMaximumCompressionUtilization = anchorageCapacityUtilizationManager.AnchorageMaximumCompressionUtilizationAllLoadCombinations( buildingSelector.Bars().GetRebarAnchorage() );
			var maximumCompressionUtilization              = anchorageCapacityUtilizationManager.CompressionUtilizationAllLoadCombinations( anchorageWithMaximumCompressionUtilization )*100;
			
			var image 		= pdfBuilder.Add.Images().InformationImageType( maximumCompressionUtilization > 100 ? InfoType.Error : InfoType.Approved ).Build();
			var text 		= pdfBuilder.Add.Text().AppendMath("C").AppendMathSubscript("Ed").AppendMath(" / C").AppendMathSubscript("Rd").AppendEqual().Append( maximumCompressionUtilization ).Append("%").GetText();

			pdfBuilder.ContinueCanvas()
			          .AddText()
			          .InsertionPoint().RelativeToLast()
			          .Offset( 0, -2 )
			          .RectanglePosition( LocationRectangle.LeftMiddle )
			          .Append( printingLanguage.MaximumCompressionAnchorageUtilization )
			          .VerticalAlignment( VerticalAlignment.Middle )
			          .Scaling.ExcludeFromGlobalScaling()
			          .Build();

			// Uses the same precision threshold as the tension row, so a near-zero compression
			// result is also shown as approved without a tooltip.
			if(Math.Abs(maximumCompressionUtilization) > Math.Pow( 10, -decimalSettings.Values()))
				UtilizationTable()
					.AddCell( image )
					.Action.ToolTip(MaximumCompressionUtilizationToolTip( anchorageWithMaximumCompressionUtilization ), Fonts.Regular )
					.Build()
					.AddCell( text )
					.Build().AddToDocumentHere();
			else
				UtilizationTable()
						.AddCell(pdfBuilder.Add.Images().InformationImageType( InfoType.Approved ).Build() )
						.Build()
						.AddCell( text )
						.Build().AddToDocumentHere();
		}

		/// <summary>
		/// Builds the same four lines as the tension tooltip, but looks up the load combination
		/// that governs compression for the given anchorage.
		/// </summary>
		private string MaximumCompressionUtilizationToolTip( IAnchorage elementMaximumCompressionUtilization )
		{
			if( unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false )
				return null;

			// The governing compression load combination is fetched from the repository for its
			// type and NameId.
			var loadCombination             = unitOfWork.LoadCombinationRepository.Get( anchorageCapacityUtilizationManager.GetMaximumCompressionUtilizationLoadCombination(elementMaximumCompressionUtilization) );

			return pdfBuilder.Add.Text( buildingElementsLanguage.Element.UppercaseFirst() + " - " + elementMaximumCompressionUtilization.Truss.Element.Name )
				.AppendLine()
				.AppendLine( architectureLanguage.Storey.UppercaseFirst()     + " - " + elementMaximumCompressionUtilization.Truss.GetStorey().Name )
				.AppendLine( mechanicsLanguage.LoadCombination.UppercaseFirst() + " " +  defaultLanguage.Type+" - " + new LoadCombinationStringConverter().GetLoadCombinationTypeName( loadCombination.LoadCombinationType ) )
				.Append	  ( (mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + loadCombination.NameId()).AbbreviationLongString( 75 ) )
				.GetText();
		}

		/// <summary>
		/// Each call starts a new table placed 2 units below the last canvas item and anchored at
		/// its left-middle. One column definition is duplicated into the two columns the callers
		/// fill with an image cell and a text cell. The header is completed at once, so the
		/// returned builder accepts body cells directly.
		/// </summary>
		private ITableBuilder UtilizationTable()
		{
			return pdfBuilder.ContinueCanvas()
							 .AddTable()
							 .InsertionPoint().RelativeToLast()
							 .Offset( 0, -2 )
							 .RectanglePosition( LocationRectangle.LeftMiddle )
							 .AddColumn().Width( -1 )
							 .DuplicateBuild( 2 ) //Since the table have two columns
							 .HorizontalAlignment(HorizontalAlignment.Left)
			                 .HeaderComplete();
		}
	}
}
