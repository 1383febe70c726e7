/*
 * Renders a list of slides into a single landscape A4 PDF page in which each slide sits on its own
 * content layer, so clicking navigation arrows or title entries switches which slide is shown. The
 * constructor opens a progress dialog on its own thread, and PrintThread then runs Print on a
 * second thread that the dialog kills when it finishes. Print first builds the document into a
 * temporary file with both scale factors at 1, and SlideShow measures the combined slide content
 * and stores scaleX and scaleY in fields. When the content is too tall (scaleY below 1 and below
 * scaleX), Print builds the document again at the real path using those stored factors; otherwise
 * it copies the temporary file to the target and opens it. InitializeDocument must run before
 * SlideShow in each pass, since it sets the output path and adds the page and the left panel.
 */
using Common.ViewModels.Dialogs.MessageBox;
using FluentPDF.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Builders.SlideShow.Interfaces;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.ProgressBox.Builders;
using Common.ViewModels.Pages;
using FluentPDF.File;
using Common.InversionOfControl.Base;
using Common.Services;
using Domain.File.IO;
using FluentPDF.Action;
using iText.Layout.Element;
using MoreLinq;
using Common.FileManagement;
using FluentPDF.Common;
using FluentPDF.Canvas;
using FluentPDF.Table;
using Domain.Language.Printing;
using Common.Services.Settings;

namespace PREFAB.Print.SlideShow;

/// <summary>
/// The pdf builder, the dialog view model and the scale fields are shared by all methods, and the
/// scale fields carry the first pass's measurement into the second pass.
/// </summary>
public class SlideShowToPdf
{
    private readonly List<SlideItems> slides;
    private readonly DialogProgressBoxViewModel dialogProgressBoxViewModel;
    
    // Pdf settings
    private readonly IPdfBuilder pdfBuilder = IoC.Get<IPdfBuilder>();
    /// <summary>
    /// Size of the slide canvas as last measured by ScaleSlideArea.
    /// </summary>
    private PdfPoint canvasSize;
    /// <summary>
    /// Stays null when no version is given.
    /// </summary>
    private string versionNumber;

    private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

    // Page settings
    private const double LeftPanelWidth = 100;
    /// <summary>
    /// Horizontal offset of the forward and back arrows from their anchor, and extra width added to
    /// the slide table column.
    /// </summary>
    private const double SlideMarginLeftRight = 10;
    /// <summary>
    /// Both factors start at 1, so the first pass lays slides out at natural size. ScaleSlideArea
    /// overwrites them with target size divided by measured size.
    /// </summary>
    private double scaleX = 1;
    private double scaleY = 1;
    /// <summary>
    /// Target area that the slide canvas is shrunk to when its content is larger. A width of 177
    /// fits inside the 197 units to the right of the 100-wide panel on a 297-wide landscape A4
    /// page.
    /// </summary>
    private const double SlideWidth = 177;
    private const double SlideHeight = 175;

    public SlideShowToPdf(List<SlideItems> slides, string versionNumber)
    {
        this.slides = slides;
        
        // Pdf settings
        if (!string.IsNullOrEmpty(versionNumber))
        {
            // The leading space separates the version from the product name it is appended to in
            // the panel text.
            this.versionNumber = " " + versionNumber;
        }

        // Dialog settings
        dialogProgressBoxViewModel = new DialogProgressBoxViewModel
        {
            Title = "Download PDF",
            CancelText = "Cancel",
            DialogWindowName = "ImportFile"
        };

        // Dialog thread
        var thread = new Thread(Dialog);
        // The dialog runs on its own thread so it stays responsive while Print works on another.
        thread.Start();
    }
    
    private void Dialog()
    {
        IoC.Get<IUIManager>().ShowProgressDialogThreadSafe(dialogProgressBoxViewModel);
    }
    
    internal void PrintThread(string filePath)
    {
        // Add to handle kill thread
        var t = new Thread(() => Print(filePath));
        // Registered before the thread starts, so the dialog can end the print thread when it
        // finishes.
        dialogProgressBoxViewModel.AddThreadToKillOnFinish(t);
        t.Start();
    }

    internal void Print(string filePath)
    {
        // Each of the two estimates has one iteration per slide. The Temp one is advanced in the
        // first pass and the other in the rescaled pass, as chosen in AddDialogIteration.
        dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("NewFeaturesToPdf").SetObjectSize(1).SetIterations(slides.Count).ReadingMessage(printingLanguage.OptimizeSlideShowSizes);
        dialogProgressBoxViewModel.TimeEstimation.AddNewTimeEstimates("NewFeaturesToPdfTemp").SetObjectSize(1).SetIterations(slides.Count);

        var fileName = Path.GetFileNameWithoutExtension(filePath);
        // Example: a target of report.pdf gives <temp directory>/reporttemp.pdf.
        string tempPath = IoC.Get<IFileLocations>().TempDirectory + "/" + fileName + "temp.pdf";

        InitializeDocument(tempPath);

        // After this call, scaleX and scaleY hold the ratio of the target slide area to the
        // measured content.
        SlideShow();

        dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("NewFeaturesToPdfTemp");

        // If scaled, we need to make a new pdf with the scaled settings
        if (scaleY < scaleX && scaleY < 1)
        {
            // Force close pdf before checking if open.
            var openPdf = IoC.Get<IDataServiceSettings>().GetOpenPdf();
            // The open-PDF setting is switched off for the first Close. The saved value is
            // restored before the final Close, so that Close sees the user's setting.
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            pdfBuilder.Close();
            
            // The second pass reuses the builder after Close, and the stored scale factors now
            // change the column and image widths.
            InitializeDocument(filePath);
            SlideShow();
            
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(openPdf);
            dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("NewFeaturesToPdf");
            pdfBuilder.Close();
        }
        else
        {
            // Force close pdf before checking if open.
            var openPdf = IoC.Get<IDataServiceSettings>().GetOpenPdf();
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(false);
            pdfBuilder.Close();

            // Here the temporary file is the finished document, so it overwrites any file at the
            // target and is opened with the shell's default program.
            File.Copy(tempPath, filePath, true);
            Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
            
            IoC.Get<IDataServiceSettings>().UpdateOpenPdf(openPdf);
            File.Delete(tempPath);
        }

        dialogProgressBoxViewModel.MessageStringBuilder.Append(printingLanguage.DownloadComplete + ".");
        dialogProgressBoxViewModel.TimeEstimation.FinishAllEstimations();
        dialogProgressBoxViewModel.CancelText = "Ok";
    }

    private void InitializeDocument(string filePath)
    {
        pdfBuilder
            .Path(filePath);
        // The page added next is built without the builder's header.
        pdfBuilder.Settings.Header.SkipHeaderThisPage();
        pdfBuilder.Add
            .Page()
            .NewPage(PaperSize.A4)
            .IsLandScape();

        // The left panel is a filled rectangle 100 wide covering the full 210 height. The logo is
        // near its top left, the product name and version sit beside the logo as a link, and a
        // second link is at the bottom.
        pdfBuilder.Add
            .Canvas()
            .RelativeToPage(0, 210)
            .LeftTop()
            .AddShape()
            .MoveTo(0, 0)
            .LineTo(LeftPanelWidth, 0)
            .LineTo(LeftPanelWidth, 210)
            .LineTo(0, 210)
            .Close()
            .Set()
            .Fill(Color.Blue)
            .Build()
            .AddContent()
            .InsertionPoint(5, 200)
            .VerticalAlignment(VerticalAlignment.Middle)
            .SetBuildReference("logo")
            .Add(
                pdfBuilder.Add.Images()
                .ImageFromStream().ReadStream(
                    Assembly.GetExecutingAssembly().GetManifestResourceStream("PREFAB.Resources.PREFAB-24logo-transparent Inverted.svg"),
                    ImageType.Svg,
                    "PFPlogo")
                .Width(8)
                .Build()
                .Build()
                 )
            .Build()
            // Product link
            .AddText()
            .InsertionPoint()
            .RelativeToBuildReference("logo")
            .Offset(5, 0)
            .RectanglePosition(LocationRectangle.RightBottom)
            .Append("PREFAB")
            .Append(versionNumber)
            .VerticalAlignment(VerticalAlignment.Middle)
            .TextAlignment(HorizontalAlignment.Left)
            .Action
            .Hyperlink("https://vendor.example/")
            .TextStyle
            .Color(Color.DarkBlue)
            .Bold()
            .Size(FontSize.tiny)
            .Return()
            .Build()
            // Company link
            .AddText()
            .InsertionPoint(5, 5)
            .Append("Example Software")
            .VerticalAlignment(VerticalAlignment.Bottom)
            .TextAlignment(HorizontalAlignment.Left)
            .Action
            .Hyperlink("https://vendor.example/")
            .TextStyle
            .Color(Color.DarkBlue)
            .Bold()
            .Size(FontSize.tiny)
            .Return()
            .Build()
            .Build();
    }

    private void SlideShow()
    {
        // The anchor x of 198.5 is the middle of the area right of the panel (100 + 197 / 2), and
        // y 105 is half the 210 page height.
        var canvas = pdfBuilder.Add
            .Canvas()
            .RelativeToPage(198.5, 105)
            .RectanglePosition(LocationRectangle.Center);

        // The layers must exist before content is added to them by Guid name.
        AddLayers();

        for (int i = 0; i < slides.Count; i++)
        {
            AddDialogIteration(i);

            var slideItems = CreateTableWithSlideItems(slides[i].Items);

            // Every slide table is placed at the same spot and differs only by layer, so the
            // slides overlap and only the visible layer shows.
            canvas.AddContent()
                .InsertionPoint(0, 0)
                .HorizontalAlignment(HorizontalAlignment.Left)
                .VerticalAlignment(VerticalAlignment.Middle)
                .AddToLayer(slides[i].Guid.ToString())
                .Add(slideItems.Build())
                .Build();

            // Clearing after each slide keeps the dialog message limited to the current slide's
            // line.
            dialogProgressBoxViewModel.MessageStringBuilder.Clear();
        }

        // Measured after all slides are added, so the size covers every overlapping slide.
        ScaleSlideArea(canvas);
        // The same canvas is moved to the left middle of the page for the title panel. Scaling is
        // reset to 1 so the title buttons are not shrunk along with the slides.
        canvas.BuildDoNotRelease().RelativeToPage(0, 105).RectanglePosition(LocationRectangle.LeftMiddle);
        canvas.Scaling().ScaleAtBuild(1);

        CreateSlideTitleButtons(canvas);
        CreateAllSlideNavigationButtons(canvas);

        canvas.Build();
    }

    private void CreateAllSlideNavigationButtons(ICanvasBuilderFacade canvas)
    {
        // The arrows are anchored at x 198.5, the same horizontal centre as the slides, at y 7.5.
        canvas.BuildDoNotRelease().RelativeToPage(198.5, 7.5).RectanglePosition(LocationRectangle.CenterTop);
        for (int i = 0; i < slides.Count; i++)
        {
            CreateSlideNavigationButtons(i, canvas);
        }
    }

    private void AddDialogIteration(int slideNumberIndex)
    {
        // The first pass always takes the else branch, because both factors are still 1. The
        // rescaled pass takes this branch and adds a blank line before the first slide's message.
        if (Math.Min(scaleX, scaleY) < 1)
        {
            dialogProgressBoxViewModel.TimeEstimation.StartIteration("NewFeaturesToPdf");

            if (slideNumberIndex == 0)
            {
                dialogProgressBoxViewModel.MessageStringBuilder.AppendLine();
            }

            dialogProgressBoxViewModel.MessageStringBuilder.Append($"{printingLanguage.Generates} slide {slideNumberIndex + 1}/{slides.Count}");
        }
        else
        {
            dialogProgressBoxViewModel.TimeEstimation.StartIteration("NewFeaturesToPdfTemp");
            dialogProgressBoxViewModel.MessageStringBuilder.Append($"{printingLanguage.Generates} slide {slideNumberIndex + 1}/{slides.Count}");
        }
    }

    private ITableBuilder CreateTableWithSlideItems(IEnumerable<ISlideShowItem> SlideItems)
    {
        // The column is 187 wide in the first pass (177 + 10). In a rebuild it becomes SlideWidth
        // times scaleX / scaleY plus the margin, so tall content is widened before the canvas is
        // shrunk to fit.
        var slideItems = pdfBuilder.Add.Table().AddColumn().Width(SlideWidth / scaleY * scaleX + SlideMarginLeftRight).Build();
        
        foreach (var slideItem in SlideItems)
        {
            // Items of any other type are skipped, since the switch has no default.
            switch (slideItem)
            {
                case Common.Builders.SlideShow.Text.SlideShowString slideText:
                    var text = pdfBuilder.Add.Text(slideText.Text);
                    slideText.TextStyleObject.SetStyleToPdf(text);
                    slideItems.AddCell(text.Build())
                        .TextAlignment(HorizontalAlignment.Left)
                        .Build();
                    break;
                case Common.Builders.SlideShow.Text.SlideShowBulletString slideText:
                    var bulletText = pdfBuilder.Add.Text(slideText.Text);
                    slideText.TextStyleObject.SetStyleToPdf(bulletText);
                    // A bullet is a nested table with a circle icon in the first column and the
                    // styled text in the second. The icon's top margin, a quarter of 1.2 times the
                    // font size, lines it up with the text.
                    slideItems.AddCell(
                            pdfBuilder.Add.Table()
                                .AddColumn().Width(-1)
                                .DuplicateBuild(2)
                                .HeaderComplete()
                                .AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().CircleSolid()
                                    .Size(slideText.TextStyleObject.Size * 1.2)
                                    .Padding.SetTop(0)
                                    .Margin.SetTopAnd(slideText.TextStyleObject.Size*1.2 / 4).SetRight(6)
                                    .Size(6)
                                    .Build())
                                .TextAlignment(HorizontalAlignment.Left)
                                .VerticalAlignment(VerticalAlignment.Top)
                                .Build()
                                .AddCell(bulletText.Build())
                                .TextAlignment(HorizontalAlignment.Left)
                                .Build()
                                .HorizontalAlignment(HorizontalAlignment.Left)
                                .Build())
                        .TextAlignment(HorizontalAlignment.Left)
                        .Build();
                    break;
                case Common.Builders.SlideShow.Image.SlideShowImage slideImage:
                    var path = Path.GetDirectoryName(IoC.Get<IDefaultFileLocations>().ExecutableDirectoryPath);
                    // A new Guid names each image, so no two images read from a stream share a
                    // name.
                    var generatedImageName = Guid.NewGuid().ToString();
                    
                    IBlockElement blockElement;
                    // The image path is appended directly to the executable's parent directory, so
                    // it must begin with a separator (a backslash, read as '/' on every system, or '/').
                    // Images are always read as JPEG.
                    using (var myFileStream = System.IO.File.OpenRead(path + slideImage.Path.Replace('\\', '/')))
                    {
                        // The width is capped at the slide width and adjusted by scaleX / scaleY
                        // like the column. The height is capped at 150.
                        blockElement = pdfBuilder.Add.Images()
                            .ImageFromStream()
                            .ReadStream(myFileStream, ImageType.Other, generatedImageName)
                            .Width(Math.Min(slideImage.Width, SlideWidth) / scaleY * scaleX)
                            .Height(Math.Min(slideImage.Height, 150))
                            .Margin.SetAll(0)
                            .Padding.SetAll(0)
                            .Build().Build();
                    }
                    // Wrapping the image in a single-column table lets the outer cell centre it.
                    slideItems.AddCell(pdfBuilder.Add.Table().AddColumn().Width(-1).Build().AddCell(blockElement).Build().Build())
                        .TextAlignment(HorizontalAlignment.Center)
                        .Padding.SetTopAnd(6).SetBottom(3)
                        .Build();
                    break;
                case Common.Builders.SlideShow.LatexFunction.SlideShowLatexFunction slideLatex:
                    var latex = pdfBuilder.Add.LaTeXFormula(slideLatex.FunctionString).Size(FontSize.Scriptsize);
                
                    // Formulas are rendered at script size and centred the same way as images.
                    slideItems.AddCell(pdfBuilder.Add.Table().AddColumn().Width(-1).Build().AddCell(latex.Build()).Build().Build())
                        .TextAlignment(HorizontalAlignment.Center)
                        .Padding.SetTopAnd(6).SetBottom(4)
                        .Build();
                    break;
            }
        }
        
        // A final empty cell ends every slide table, so a slide with no recognised items still
        // produces a table.
        slideItems.HeaderComplete().AddCell("").Build();
        return slideItems;
    }

    private void CreateSlideTitleButtons(ICanvasBuilderFacade canvas)
    {
        // Create list with dictionary of titles and there index
        var titles = new Dictionary<Guid, int>();
        // Maps the Guid of each slide's first SlideShowTitle1 to that slide's index. Slides
        // without a title get no entry, and a repeated title Guid makes Add throw.
        var readSlideContent = 0;
        foreach (var slide in slides)
        {
            var slideTitle = slide.Items.FirstOrDefault(x => x is Common.Builders.SlideShow.Title.SlideShowTitle1) as Common.Builders.SlideShow.Title.SlideShowTitle1;
            if (slideTitle != null)
            {
                titles.Add(slideTitle.Guid, readSlideContent);
            }

            readSlideContent++;
        }

        // Create titles/buttons
        var activeSlide = Guid.Empty;
        // activeSlide carries the latest title forward, so untitled slides highlight the section
        // they fall in. Example: with slides 0 titled A, 1 untitled and 2 titled B, slide 1
        // highlights A. While activeSlide is still empty, no title is highlighted.
        for (int i = 0; i < slides.Count; i++)
        {
            var slideTitle = slides[i].Items.FirstOrDefault(x => x is Common.Builders.SlideShow.Title.SlideShowTitle1) as Common.Builders.SlideShow.Title.SlideShowTitle1;
            if (slideTitle != null)
            {
                activeSlide = slideTitle.Guid;
            }

            // Each slide's layer gets its own copy of the title list, so the highlight changes
            // whenever the visible layer changes.
            var titleButtons = canvas.AddTable()
                .InsertionPoint(0, 0)
                .AddToLayer(slides[i].Guid.ToString())
                .AddColumn()
                .Width(LeftPanelWidth)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .HeaderComplete()
                .Margin.SetAll(0)
                .Padding.SetAll(0);
            foreach (var title1 in titles)
            {
                // The key came from this same search across all slides, so First always finds it.
                var currentTitle = slides.SelectMany(x => x.Items).OfType<Common.Builders.SlideShow.Title.SlideShowTitle1>().First(x => x.Guid == title1.Key);
                var color = title1.Key == activeSlide ? Color.DarkBlue : Color.Black;
                var text = pdfBuilder.Add.Text(currentTitle.Text).TextStyle.Color(color).Size(FontSize.tiny).Return();

                // Clicking turns on the title's slide layer and turns off every other slide layer.
                // MoreLinq's Exclude drops the one element at that index.
                titleButtons.AddCell(text.Build()).Margin.SetAll(0).Padding.SetAll(5, 2)
                    .Action.SetOcgState().AddOnLayers(slides[title1.Value].Guid.ToString()).AddOffLayers(slides.Exclude(title1.Value, 1).Select(x => x.Guid.ToString()).ToList()).Build().Build();
            }
            titleButtons.Build();
        }
    }

    private void CreateSlideNavigationButtons(int i, ICanvasBuilderFacade canvas)
    {
        // slides[i + 1] must exist when the forward flag is set, or indexing throws. The arrow
        // lives on slide i's layer and hides that layer while showing the next one.
        if (slides[i].IsGoForwardKeyVisible)
        {
            canvas.AddContent()
                .InsertionPoint(SlideMarginLeftRight, 8)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .VerticalAlignment(VerticalAlignment.Middle)
                .AddToLayer(slides[i].Guid.ToString())
                .Action.SetOcgState().AddOnLayers(slides[i + 1].Guid.ToString()).AddOffLayers(slides[i].Guid.ToString()).Build()
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleRightRegular().Size(30).Color(Color.Blue).Build().Build())
                .Build();
        }

        // Likewise, slides[i - 1] must exist, so the back flag needs i above 0. The arrow sits 10
        // units left of the anchor, mirroring the forward arrow.
        if (slides[i].IsGoBackKeyVisible)
        {
            canvas.AddContent()
                .InsertionPoint(-SlideMarginLeftRight, 8)
                .HorizontalAlignment(HorizontalAlignment.Center)
                .VerticalAlignment(VerticalAlignment.Middle)
                .AddToLayer(slides[i].Guid.ToString())
                .Action.SetOcgState().AddOnLayers(slides[i - 1].Guid.ToString()).AddOffLayers(slides[i].Guid.ToString()).Build()
                .Add(pdfBuilder.Add.Images().FontAwesomeRegular().ArrowAltCircleLeftRegular().Size(30).Color(Color.Blue).Build().Build())
                .Build();
        }
    }

    private void AddLayers()
    {
        bool first = true;
        foreach (var slide in slides)
        {
            // Every layer is hidden from the layer list. Only the first slide's layer stays
            // visible in view, so the PDF opens on slide one.
            var layerBuilder = pdfBuilder.ContinueCanvas().Layer.Name(slide.Guid.ToString()).HideInLayers();
            if (first)
            {
                layerBuilder.Build();
                first = false;
            }
            else
            {
                layerBuilder.HideInView().Build();
            }
        }
    }

    private void ScaleSlideArea(ICanvasBuilderFacade canvas)
    {
        canvasSize = canvas.GetCurrentCanvasSize(true);
        // Each factor is target size divided by measured size, so a value below 1 means the
        // content is larger than the slide area on that axis.
        scaleX = SlideWidth / canvasSize.X;
        scaleY = SlideHeight / canvasSize.Y;

        if (Math.Min(scaleX, scaleY) < 1)
        {
            // The canvas is shrunk to the 177 by 175 area only when some axis overflows. Smaller
            // content is left at natural size.
            canvas.Scaling().ScaleToSizeAtBuild(SlideWidth, SlideHeight).Build();
        }

        // scaleX is capped at 1 but scaleY is not, so short content gives scaleY above 1 and no
        // rebuild in Print.
        scaleX = Math.Min(scaleX, 1);
    }
}
