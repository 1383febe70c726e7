/*
 * Writes a PDF chapter for a selection of shell elements, giving each element a loads page and a
 * reactions page. Print opens a progress dialog and starts the chapter on a new portrait A3 page.
 * It then selects each shell in the building selector and calls PrintShellPage twice.
 * PrintShellPage draws the element, its loads or reactions and its elevation layers on a canvas,
 * then adds tables for each calculated load combination after setting that combination on the
 * selector. The print format setting decides the layout: A4 builds the scaled drawing before the
 * tables and starts an A3 page per combination, while full-size sizes a custom page to the canvas
 * and builds it last.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.Mechanics;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Language.Printing;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Print.Enums;
using WelveTia.Print.Page;
using WelveTia.Print.SingleElement.Shell;
using WelveTia.Print.Tables.Anchorage.PointLoads;
using WelveTia.Print.Tables.Bars;
using WelveTia.Print.Tables.EdgeConnections;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.SingleElement.Shell.Loads;
using WelveTia.Print.StoreyFloorPlan;


using FluentPDF.Enum;
using SectionType = FluentPDF.Enum.SectionType;
using Common.ViewModels.Dialogs.MessageBox;
using PREFAB.Print.Tables.Loads;

#endregion

namespace WelveTia.Print.Drawing.Shell;

public class PrintShellDesignReport
{
    #region Fields

    private readonly IUnitOfWork unitOfWork;
    private readonly IBuildingSelector buildingSelector;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly IPdfBuilder pdfBuilder;

    private readonly PdfSections pdfSections;
    private readonly PdfSingleElement pdfSingleElement;
    private readonly LoadCombinationLayerButtons loadCombinationLayerButtons;
    /// <summary>
    /// Replaced on every Print call that has elements; stays null until the first such call.
    /// </summary>
    private DialogProgressBoxViewModel? dialogProgressBoxViewModel;
    private readonly ElevationLayers elevationLayers;

    private readonly ElementTypesLanguage elementTypesLanguage = new();
    private readonly DefaultLanguage defaultLanguage = new();
    private readonly PrintingLanguage printingLanguage = new();
    private readonly MechanicsLanguage mechanicsLanguage = new();

    private readonly PdfLoadTables pdfLoadTables;
    private readonly PdfReactionTables pdfReactionTables;

    private readonly PdfAnchorageTable pdfAnchorageTable;
    private readonly PdfCanvasPointLoads pdfCanvasPointLoads;
    private readonly PdfCanvasLineLoads pdfCanvasLineLoads;
    private readonly AddElementReactions addElementReactions;
    private readonly AddDrawingPdfPage addDrawingPdfPage;
    private readonly PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult;
    private readonly PdfBarReactionTables pdfBarReactionTables;
    #endregion

    #region Constructor

    public PrintShellDesignReport(
        IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService,
        IPdfBuilder pdfBuilder, PdfSections pdfSections, PdfSingleElement pdfSingleElement,
        LoadCombinationLayerButtons loadCombinationLayerButtons, AddElementReactions addElementReactions,
        ElevationLayers elevationLayers, PdfLoadTables pdfLoadTables, PdfCanvasPointLoads pdfCanvasPointLoads,
        PdfCanvasLineLoads pdfCanvasLineLoads, PdfReactionTables pdfReactionTables,
        PdfAnchorageTable pdfAnchorageTable, AddDrawingPdfPage addDrawingPdfPage, PdfBarReactionsOnShellResult pdfBarReactionsOnShellResult, PdfBarReactionTables pdfBarReactionTables)
    {
        this.unitOfWork = unitOfWork;
        this.buildingSelector = buildingSelector;
        this.loadCombinationService = loadCombinationService;
        this.pdfBuilder = pdfBuilder;
        this.pdfSections = pdfSections;
        this.pdfSingleElement = pdfSingleElement;
        this.loadCombinationLayerButtons = loadCombinationLayerButtons;
        this.addElementReactions = addElementReactions;
        this.elevationLayers = elevationLayers;
        this.pdfLoadTables = pdfLoadTables;
        this.pdfCanvasPointLoads = pdfCanvasPointLoads;
        this.pdfCanvasLineLoads = pdfCanvasLineLoads;
        this.pdfReactionTables = pdfReactionTables;
        this.pdfAnchorageTable = pdfAnchorageTable;
        this.addDrawingPdfPage = addDrawingPdfPage;
        this.pdfBarReactionsOnShellResult = pdfBarReactionsOnShellResult;
        this.pdfBarReactionTables = pdfBarReactionTables;
    }

    #endregion

    /// <summary>
    /// The selection is turned into a list once, so Print can count it and loop over it without
    /// enumerating the source again.
    /// </summary>
    public void PrintSelection(IEnumerable<IElementDefinition<ICoverMark>> elements)
    {
        Print(elements.ToList());
    }

    private void Print(IList<IElementDefinition<ICoverMark>> elements)
    {
        // An empty selection returns before the progress dialog, the cross-section images or the
        // chapter page are created, so no empty chapter is written.
        if (elements.Any() == false)
        {
            return;
        }

        this.dialogProgressBoxViewModel = IoC.UI.GetProgressDialogViewModel("PrintFile", 10_000);
        this.dialogProgressBoxViewModel.MessageStringBuilder.AppendLine(printingLanguage.PrintingShells);
        this.dialogProgressBoxViewModel.MessageStringBuilder.IsEllipsisAtEnd(true);
        // Cross-section images go into the PDF before the shell chapter heading is added.
        this.pdfSections.AddCrossSectionsAsImagesToPdf();
        this.dialogProgressBoxViewModel.MessageStringBuilder.Append(printingLanguage.NumberOfPrintedShells + " ");

        this.pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsPortrait();
        // The chapter is registered under the reference name "ShellSingle" and placed at the
        // current position on the new page.
        this.pdfBuilder.Add.Section(SectionType.Chapter).Append(elementTypesLanguage.ShellElements)
            .ReferenceForThis("ShellSingle").AddToDocumentHere();

        int i = 0;
        int iMax = elements.Count;

        foreach (IElementDefinition<ICoverMark> element in elements)
        {
            // The length before and after appending marks the per-element progress text, so it can
            // be removed once the element is done.
            int oldLength = this.dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length;
            // The counter shows how many elements are finished, not the current one: with 5
            // elements the first shows "0 / 5" and the last shows "4 / 5".
            this.dialogProgressBoxViewModel.MessageStringBuilder.Append($"{i} / {iMax} - {printingLanguage.CurrentElement} {element.Element.Name}");
            int appendLength = this.dialogProgressBoxViewModel.MessageStringBuilder.GetCurrentValue().Length - oldLength;
            this.dialogProgressBoxViewModel.TimeEstimation.StartIteration("OnlyShells");
            // The selection is cleared first, so only this shell is selected while its two pages
            // are printed.
            this.buildingSelector.Clear().Location.Set.SelectShell(element.Element.Guid);

            // Section headers are re-selected for the current page before each of the two pages
            // and again after the second.
            this.pdfBuilder.Settings.Header.SelectSectionHeadersCurrentPage();
            PrintShellPage(element, ChapterEnum.SingleElementLoads);
            this.pdfBuilder.Settings.Header.SelectSectionHeadersCurrentPage();
            PrintShellPage(element, ChapterEnum.SingleElementReactions);
            this.pdfBuilder.Settings.Header.SelectSectionHeadersCurrentPage();

            i++;
            // Removes this element's progress text, so the next element appends its own counter in
            // the same place.
            this.dialogProgressBoxViewModel.MessageStringBuilder.Delete(oldLength - 3, appendLength);
        }

        // After the loop i equals the number of elements, so the dialog ends with the total count
        // printed.
        this.dialogProgressBoxViewModel.MessageStringBuilder.Append(i.ToString());
        this.dialogProgressBoxViewModel.TimeEstimation.FinishTimeEstimation("OnlyShells");

        // Setting the cancel button text to OK marks the run as finished.
        this.dialogProgressBoxViewModel.CancelText = this.defaultLanguage.Ok.ToUpperInvariant();
    }

    /// <summary>
    /// Draws one page for the element, either loads or reactions, and then adds that page's tables
    /// for each load combination returned by the load combination service.
    /// </summary>
    private void PrintShellPage(IElementDefinition<ICoverMark> elementDefinition, ChapterEnum chapterType)
    {
        PrintFormat printFormat = this.unitOfWork.PrintSettingsRepository.GetPrintFormat();

        FluentPDF.Canvas.ICanvasBuilderFacade canvasBuilderFacade = this.pdfBuilder.Add.Canvas().HereAt(0);
        // Offsets for the headings: A4 gives (0, 20), while other formats give (-210, 10) for
        // loads and (-250, 10) for reactions.
        int x = printFormat == PrintFormat.A4Format ? 0 : chapterType == ChapterEnum.SingleElementLoads ? -210 : -250;
        int y = printFormat == PrintFormat.A4Format ? 20 : 10;

        // Only the loads page gets the element name heading, so the reactions page follows under
        // the same heading.
        if (chapterType == ChapterEnum.SingleElementLoads)
        {
            canvasBuilderFacade.AddSection().SectionType(SectionType.Section).InsertionPoint().RelativeToCanvas()
                .Offset(x, y)
                .RectanglePosition(LocationRectangle.LeftTop)
                .Append(elementDefinition.Element.Name)
                .Scaling.ExcludeFromGlobalScaling().Build();
        }

        var loadsOrReational = Common.ExtensionMethods.ExtensionMethods.UppercaseFirst(chapterType == ChapterEnum.SingleElementLoads ? this.mechanicsLanguage.Loads : this.mechanicsLanguage.Reactions);

        // The "LoadHeader" build reference is the anchor the per-combination loop below moves back
        // to before each table.
        canvasBuilderFacade.AddSection().SectionType(SectionType.SubSection).InsertionPoint()
            .RelativeToCanvas().Offset(x, y - 10).RectanglePosition(LocationRectangle.LeftTop)
            .Append(loadsOrReational).VerticalAlignment(VerticalAlignment.Bottom)
            .Scaling.ExcludeFromGlobalScaling().SetBuildReference("LoadHeader").Build();

        SingleElement(elementDefinition);

        // The loads page draws point and line loads for all combinations, plus rebar anchorage and
        // bars; the reactions page draws the element reactions instead.
        switch (chapterType)
        {
            case ChapterEnum.SingleElementLoads:
                this.pdfCanvasPointLoads.AllLoadCombinations();
                this.pdfCanvasLineLoads.AllLoadCombinations();

                this.pdfSingleElement.RebarAnchorage();
                this.pdfSingleElement.AddBars();
                break;
            case ChapterEnum.SingleElementReactions:
                this.addElementReactions.Print();
                break;
        }

        // Each call passes a fresh Guid in ShowObjects, along with the Guids of all calculated
        // combinations and an offset of 20 downward.
        this.elevationLayers.Create(
            new ShowObjects(chapterType, Guid.NewGuid()),
            this.loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid).ToList(),
            new FluentPDF.Common.PdfPoint(0, -20));

        this.loadCombinationLayerButtons.AddLayerButtons(StoreyFloorPlanEnum.AllLoadCombinationOnPage);

        // Everything added to the canvas so far is scaled by 10 except font sizes.
        canvasBuilderFacade.Scaling().ScaleAddedExceptFontSize(10);


        // Point and line load sizes are reset to their defaults once the drawing has been scaled.
        this.pdfBuilder.Settings.Sizes.SetPointLoadDefaultSize().SetLineLoadDefaultSize();

        // In A4 format the canvas is built here on a scaled page, before any table is added. The
        // full-size branch at the end builds it instead.
        if (printFormat == PrintFormat.A4Format)
        {
            this.addDrawingPdfPage.CreateScaledPage(canvasBuilderFacade);
            canvasBuilderFacade.Build();
        }

        foreach (var loadCombination in this.loadCombinationService.GetAllCalculatedToPrint())
        {
            // Moves to the left-bottom corner of the "LoadHeader" section, so each combination's
            // tables start under the page heading.
            canvasBuilderFacade.AddShape().MoveTo().RelativeToBuildReference("LoadHeader")
                .RectanglePosition(LocationRectangle.LeftBottom).Build();

            // Sets the current load combination on the selector. The Loads.Get calls below read
            // point loads and the combination name from this selection.
            this.buildingSelector.Loads.Set.LoadCombination(loadCombination.Guid);

            switch (chapterType)
            {
                case ChapterEnum.SingleElementLoads:
                    if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                    {
                        // In A4 format each combination gets its own A3 page. The page is
                        // landscape when the selected combination has no point loads and portrait
                        // otherwise.
                        var orientationBestFit = this.pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3);

                        if (this.buildingSelector.Loads.Get.PointLoads().Any() == false)
                        {
                            orientationBestFit.IsLandScape();
                        }
                        else
                        {
                            orientationBestFit.IsPortrait();
                        }

                        this.pdfBuilder.Add
                            .Section(SectionType.SubSection)
                            .Append(this.buildingSelector.Loads.Get.LoadCombination().Name ?? "")
                            .AddToDocumentHere();
                    }

                    // The load tables are keyed by the combination Guid as a string.
                    this.pdfLoadTables.CreateTables(false, loadCombination.Guid.ToString());

                    break;
                case ChapterEnum.SingleElementReactions:
                    if (this.unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
                    {
                        this.pdfBuilder.Add.Page().NewPage(FluentPDF.Enum.PaperSize.A3).IsLandScape()
                            .Add.Section(SectionType.SubSection)
                            .Append(this.buildingSelector.Loads.Get.LoadCombination().Name ?? "")
                            .AddToDocumentHere();
                    }

                    // The reaction, anchorage, bar-reaction-on-shell and bar-reaction tables are
                    // all keyed by the combination Guid string; the reaction table receives it
                    // twice.
                    this.pdfReactionTables.Create(loadCombination.Guid.ToString(), loadCombination.Guid.ToString());
                    this.pdfAnchorageTable.Create(loadCombination.Guid.ToString());
                    this.pdfBarReactionsOnShellResult.Create(loadCombination.Guid.ToString());
                    this.pdfBarReactionTables.Create(loadCombination.Guid.ToString());

                    break;
            }
        }

        // In full-size format the page is sized to the canvas size returned by
        // GetCurrentCanvasSize(true), excluding margins, and the canvas is built onto it last.
        if (printFormat == PrintFormat.FullSizeFormat)
        {

            FluentPDF.Common.PdfPoint size = canvasBuilderFacade.GetCurrentCanvasSize(true);

            this.pdfBuilder.Add.Page()
                .OtherPageSize()
                .WidthExcludingMargin(size.X)
                .HeightExcludingMargin(size.Y);
            canvasBuilderFacade.Build();
        }
    }

    /// <summary>
    /// Profiled plates are cast to a panel mark so the panel form of Print is used; all other types
    /// print as cover marks.
    /// </summary>
    private void SingleElement(IElementDefinition<ICoverMark> elementDefinition)
    {
        if (elementDefinition.Mark.Type == ElementType.ProfiledPlate)
        {
            this.pdfSingleElement.Print(elementDefinition.CastElementDefinition<IPanelMark>());
        }
        else
        {
            this.pdfSingleElement.Print(elementDefinition);
        }
    }
}
