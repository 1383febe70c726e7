/*
 * PdfSummary writes the summary chapter for the currently selected plane. It logs progress, opens
 * a portrait A4 page, adds a section header and an optional 3D image, and, when print settings ask
 * for it, a maximum shell utilization block. It then creates a storey canvas and a plane canvas
 * and hands the unbuilt plane canvas to the injected IPdfSummary. PdfSummaryPageA4 draws that
 * canvas on a scaled page and then opens another A4 page for weight information.
 * PdfSummaryPageScale writes the weight information first and then adds a page sized to the
 * canvas. Every class appends through the shared pdfBuilder at its current position, so the order
 * of calls fixes the order in the document.
 */
using System.IO;
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.File.IO;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Services.GridLine;
using WelveTia.Print.Dialog;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.Enums;
using WelveTia.Print.Page;
using WelveTia.Print.Summary.Text;
using WelveTia.Print.Tables.ShellInformation;

namespace WelveTia.Print.Summary
{
	public class PdfSummary
	{
		private readonly IUnitOfWork     unitOfWork;
		private readonly IPrintTimeEstimation printTimeEstimation;
		private readonly IBuildingSelector buildingSelector;
		private readonly IPdfBuilder          pdfBuilder;
		private readonly IPdfSummary     pdfSummary;
		private readonly PdfCanvasElevation      pdfCanvasElevation;
		private readonly PdfShellUtilization     pdfShellUtilization;
		private readonly GridLineService         gridLineService;
		private readonly IFileLocations          fileLocations;
		private readonly DefaultLanguage         defaultLanguage = new DefaultLanguage();

		public PdfSummary( IUnitOfWork unitOfWork, IPrintTimeEstimation printTimeEstimation, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder, IPdfSummary pdfSummary, PdfCanvasElevation pdfCanvasElevation, PdfShellUtilization pdfShellUtilization, GridLineService gridLineService, IFileLocations fileLocations )
		{
			this.unitOfWork          = unitOfWork;
			this.printTimeEstimation = printTimeEstimation;
			this.buildingSelector    = buildingSelector;
			this.pdfBuilder          = pdfBuilder;
			this.pdfSummary          = pdfSummary;
			this.pdfCanvasElevation  = pdfCanvasElevation;
			this.pdfShellUtilization = pdfShellUtilization;
			this.gridLineService     = gridLineService;
			this.fileLocations       = fileLocations;
		}

		public void Create()
		{
			// Adds the capitalised summary word as a new line of the progress message before the
			// elevation summary step starts.
			printTimeEstimation.GetViewModel().MessageStringBuilder.AppendLine( defaultLanguage.Summary.UppercaseFirst() );
			printTimeEstimation.ElevationSummary().StartIteration();
			pdfBuilder.Add.Page().NewPage( PaperSize.A4 ).IsPortrait();
			CreateElevationSectionHeader();
			Create3DView();
			
			// The utilization block, placed on a canvas at offset 50, is written only when
			// calculation checks are enabled. Otherwise the storey canvas follows the 3D view
			// directly.
			if(unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks() )
			{
				pdfBuilder.Add.Canvas().HereAt(50);
				pdfShellUtilization.CreateMaximumUtilizationInformation();
				// Closes the canvas opened for the utilization block so that later content starts
				// after it.
				pdfBuilder.ContinueCanvas().Build();
			}
			
			pdfCanvasElevation.CreateStoreyCanvas();
			var canvas = pdfCanvasElevation.CreatePlane( new ShowObjects( ChapterEnum.Summary ) );

			// The plane canvas is not built here, because each IPdfSummary implementation decides
			// whether the weight information goes before or after the canvas page.
			pdfSummary.Create( canvas );
		}

		private void Create3DView()
		{
			// The image is looked up as "<plane guid>.png" in the temp directory. When no such
			// file exists, the 3D view is skipped and no placeholder is added.
			string filePath = Path.Combine( fileLocations.TempDirectory, string.Format( "{0}.png", buildingSelector.Location.Get.Plane().ToGuid() ) );
			if( !string.IsNullOrEmpty( filePath ) && File.Exists( filePath ) )
				pdfBuilder.Add.Images().ImageFromStream().Path( filePath ).Height( 95 ).Width( 130 ).Margin.SetLeft( 20 ).AddToDocumentHere();
		}

		private void CreateElevationSectionHeader()
		{
			var name = gridLineService.GetGridLineName( buildingSelector.Location.Get.Plane(), true );
			// The section gets the plane's guid as its reference, which is the same key used for
			// the 3D image file name.
			pdfBuilder.Add.Section( SectionType.Section ).Append( name ).ReferenceForThis( string.Format( "{0}", buildingSelector.Location.Get.Plane().ToGuid() ) ).AddToDocumentHere();
		}
	}

	public class PdfSummaryPageA4 : IPdfSummary
	{
		private readonly IPdfBuilder                  pdfBuilder;
		private readonly AddDrawingPdfPage            addDrawingPdfPage;
		private readonly PdfShellInformation pdfShellInformation;

		public PdfSummaryPageA4( IPdfBuilder pdfBuilder, AddDrawingPdfPage addDrawingPdfPage, PdfShellInformation pdfShellInformation )
		{
			this.pdfBuilder          = pdfBuilder;
			this.addDrawingPdfPage   = addDrawingPdfPage;
			this.pdfShellInformation = pdfShellInformation;
		}

		public void Create(FluentPDF.Canvas.ICanvasBuilderFacade canvas)
		{
			// Builds the canvas onto a page made by CreateScaledPage, then starts a new portrait
			// A4 page with a canvas at offset 0 to hold the weight information.
			addDrawingPdfPage.CreateScaledPage( canvas );
			canvas.Build();

			pdfBuilder.Add.Page().NewPage( PaperSize.A4 ).IsPortrait().Add.Canvas().HereAt( 0 );
			pdfShellInformation.CreateWeightInformation();
		}
	}

	public class PdfSummaryPageScale : IPdfSummary
	{
		private readonly IPdfBuilder                  pdfBuilder;
		private readonly PdfShellInformation pdfShellInformation;

		public PdfSummaryPageScale( IPdfBuilder pdfBuilder, PdfShellInformation pdfShellInformation )
		{
			this.pdfBuilder          = pdfBuilder;
			this.pdfShellInformation = pdfShellInformation;
		}

		public void Create(FluentPDF.Canvas.ICanvasBuilderFacade canvas)
		{
			pdfShellInformation.CreateWeightInformation();
			// Reads the canvas size and creates a page whose usable area matches it, with one
			// extra unit of height. For example, a 300 × 200 canvas gives a 300 × 201 area. The
			// canvas is built onto that page afterwards.
			var point = canvas.GetCurrentCanvasSize( true );
			pdfBuilder.Add.Page().OtherPageSize().WidthExcludingMargin( point.X).HeightExcludingMargin( point.Y+1);
			canvas.Build();
		}
	}
}
