/*
 * Writes the instruction chapter of a PDF report. It starts with a section heading registered
 * under a reference name, then adds tables that pair an icon or small drawing with its explanatory
 * text. AddToDocument drives the sequence. The private helpers append rows to two-column tables
 * that it builds, and Loads places the explanations table into the document after its last row.
 * Print settings read through the unit of work decide which optional rows and extra sentences
 * appear. All output falls between the start and finish calls on the print time estimation's file
 * specification step.
 */
using System;
using System.Text;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Language.Instruction;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using iText.Layout.Element;
using WelveTia.Print.Dialog;
using WelveTia.Print.Drawing.Icons;

namespace WelveTia.Print.Specification;

public class FileSpecification
{
    private readonly IPdfBuilder pdfBuilder;
    private readonly IUnitOfWork unitOfWork;
    private readonly IPrintTimeEstimation printTimeEstimation;
    private readonly PdfIcons pdfIcons;
    /// <summary>
    /// Every caption and description in the chapter comes from these two text sources, apart from
    /// the literal separators added in Symbols, DesignICons and Reactions.
    /// </summary>
    private readonly InstructionLanguage instructionLanguage = new();
    private readonly MechanicsLanguage mechanicsLanguage = new();

    public FileSpecification(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork,
        IPrintTimeEstimation printTimeEstimation, PdfIcons pdfIcons)
    {
        this.pdfBuilder = pdfBuilder;
        this.unitOfWork = unitOfWork;
        this.printTimeEstimation = printTimeEstimation;
        this.pdfIcons = pdfIcons;
    }

    /// <summary>
    /// Content reaches the document in the order of these calls, so reordering the steps reorders
    /// the printed chapter.
    /// </summary>
    public void AddToDocument()
    {
        printTimeEstimation.FileSpecification().StartIteration();

        // The "InstructionChapter" reference is the target of the GoTo image built in Symbols, so
        // the two strings must match for that link to resolve.
        pdfBuilder.Add.Section(SectionType.Section)
            .Append(instructionLanguage.Instruction)
            .ReferenceForThis("InstructionChapter")
            .AddToDocumentHere();

        // Narrow 25-wide icon column and wide 135-wide text column. Every row in these tables is
        // either an icon cell followed by a text cell, or one cell spanning both columns, which
        // keeps the rows aligned.
        var tableOfExplanations = pdfBuilder.Add.Table()
            .AddColumn()
                .Width(25)
                .TextAlignment(HorizontalAlignment.Center)
            .AddColumn()
                .Width(135)
                .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .HeaderComplete();

        // First row: a red exclamation icon of size 30 beside the viewer note; ColumnSpan(1) keeps
        // the note in the text column only.
        tableOfExplanations.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().ExclamationCircle()
                .Color(Color.Red)
                .Size(30)
                .Build()).Build()
            .AddCell(instructionLanguage.ViewerForPDF)
            .ColumnSpan(1)
            .TextAlignment(HorizontalAlignment.Center)
            .Build();

        // Full-width row added only when tool tips are printed; the top padding of 5 separates it
        // from the warning row above.
        if(unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
        {
            tableOfExplanations.AddCell(instructionLanguage.DynamicReport)
                .Padding.SetTop(5)
                .ColumnSpan(2)
                .TextAlignment(HorizontalAlignment.Center)
                .Build();
        }

        // The subheading sits inside a cell rather than as a document section.
        // RemoveSectionNumberAndBookmark keeps it out of numbering and bookmarks, and zero padding
        // and margin with a span of 2 let it fill the row.
        tableOfExplanations
            .AddCell(pdfBuilder.Add.Section(SectionType.Sub2Section)
                .Append(instructionLanguage.Symbols)
                .RemoveSectionNumberAndBookmark()
                .Build())
            .Padding.SetAll(0)
            .Margin.SetAll(0)
            .TextAlignment(HorizontalAlignment.Center)
            .ColumnSpan(2)
            .Build();

        // Adds the symbol rows and, through DesignICons, the design check rows when those are
        // printed.
        Symbols(tableOfExplanations);

        tableOfExplanations
            .AddCell(pdfBuilder.Add.Section(SectionType.Sub2Section)
                .Append(mechanicsLanguage.Loads.UppercaseFirst())
                .RemoveSectionNumberAndBookmark()
                .Build())
            .Padding.SetAll(0)
            .Margin.SetAll(0)
            .TextAlignment(HorizontalAlignment.Center)
            .ColumnSpan(2)
            .Build();

        // Loads also adds the finished explanations table to the document, which is why no
        // AddToDocumentHere follows here.
        Loads(tableOfExplanations);

        //Manual page break
        pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();

        // Same column layout as the explanations table, but built as a separate table so that it
        // starts on the new page.
        var tableOfReactions = pdfBuilder.Add.Table()
            .AddColumn()
                .Width(25)
                .TextAlignment(HorizontalAlignment.Center)
            .AddColumn()
                .Width(135)
                .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .HeaderComplete();

        tableOfReactions
            .AddCell(pdfBuilder.Add.Section(SectionType.Sub2Section)
                .Append(instructionLanguage.ReactionDefinition.UppercaseFirst())
                .RemoveSectionNumberAndBookmark()
                .Build())
            .Padding.SetAll(0)
            .Margin.SetAll(0)
            .TextAlignment(HorizontalAlignment.Center)
            .ColumnSpan(2)
            .Build();

        Reactions(tableOfReactions);
        // Added only after Reactions has appended its rows, centered with zero margin and padding.
        tableOfReactions.Margin.SetAll(0).Padding.SetAll(0)
            .HorizontalAlignment(HorizontalAlignment.Center)
            .AddToDocumentHere();

        // Example with tables
        var tableOfExample = pdfBuilder.Add.Table()
            .AddColumn()
                .Width(60)
                .TextAlignment(HorizontalAlignment.Center)
            .AddColumn()
                .Width(115)
                .TextAlignment(HorizontalAlignment.Center)
            .Build()
            .HeaderComplete();

        // Unlike the other subheadings, this one keeps the default cell padding and margin.
        tableOfExample
            .AddCell(pdfBuilder.Add.Section(SectionType.Sub2Section)
                .Append(instructionLanguage.Example)
                .RemoveSectionNumberAndBookmark()
                .Build())
            .TextAlignment(HorizontalAlignment.Center)
            .ColumnSpan(2)
            .Build();

        // Pairs the drawn wall in the 60-wide column with its explanation; top alignment starts
        // the text level with the top of the drawing.
        tableOfExample.AddCell(WallExample())
            .Build()
            .AddCell(instructionLanguage.WallExample)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        tableOfExample.Margin.SetAll(0).Padding.SetAll(0)
            .HorizontalAlignment(HorizontalAlignment.Center)
            .AddToDocumentHere();

        // Closes the estimation step that was started at the top of this method.
        printTimeEstimation.FileSpecification().Finish();
    }

    /// <summary>
    /// Appends symbol rows in a fixed order: storey, grid line, go-to link, visible layer, hidden
    /// layer, optional Excel export, then the design icons.
    /// </summary>
    private void Symbols(ITableBuilder table)
    {
        var storeyDescription = new StringBuilder(instructionLanguage.StoreyDescription);
        // The click hint is added only when storeys are not all printed on a single page. With
        // that setting false, the cell reads the storey description, a space, then the hint.
        if (!unitOfWork.PrintSettingsRepository.GetIsAllStoreysPrintedInSinglePage())
        {
            storeyDescription.Append(" " + instructionLanguage.StoreyClick);
        }

        // The storey icon is read from a canvas by its name reference and scaled to a width of 12.
        table.AddCell(pdfBuilder.Add.Images().ImageFromStream()
                .ReadCanvas(pdfIcons.StoreyIcon.GetNameReference())
                .Width(12)
                .Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Build()
            .AddCell(storeyDescription.ToString())
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfIcons.GridLineIcon.GetDefaultIcon())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.GridLineDescription)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        // Sample link icon pointing at the "InstructionChapter" reference set on this chapter's
        // heading.
        table.AddCell(pdfBuilder.Add.Images().GoTo("InstructionChapter")
                .Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.ShowLocation)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().EyeSolid()
                .Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.LayerIsVisible)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().EyeSlashSolid()
                .Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.LayerIsHidden)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        // The Excel export row appears only when Excel output is enabled in the print settings.
        if (unitOfWork.PrintSettingsRepository.GetAddExcel())
        {
            table.AddCell(pdfBuilder.Add.Images().ExportExcelImage())
                .VerticalAlignment(VerticalAlignment.Top)
                .Padding.SetTop(1)
                .Build()
                .AddCell(instructionLanguage.ExportExcelTable)
                .VerticalAlignment(VerticalAlignment.Top)
                .Build();
        }

        DesignICons(table);
    }

    /// <summary>
    /// Returns without adding rows unless calculation checks are printed. Otherwise it adds three
    /// rows in the order approved, warning, error.
    /// </summary>
    private void DesignICons(ITableBuilder table)
    {
        if (!unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks())
        {
            return;
        }

        // Each icon description gets the tool tip sentence, after a space, only when tool tips are
        // printed. The setting is read separately for each of the three texts.
        var approvedIcon = new StringBuilder(instructionLanguage.ApprovedIcon);
        if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
        {
            approvedIcon.Append(" " + instructionLanguage.ToolTipDesignIcon);
        }

        table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Approved)
                .Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(approvedIcon.ToString())
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        // The warning and error texts are both built before either row is added, but this does not
        // change row order.
        var warningIcon = new StringBuilder(instructionLanguage.WarningIcon);
        if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
        {
            warningIcon.Append(" " + instructionLanguage.ToolTipDesignIcon);
        }

        var errorIcon = new StringBuilder(instructionLanguage.ErrorIcon);
        if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
        {
            errorIcon.Append(" " + instructionLanguage.ToolTipDesignIcon);
        }

        table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Warning).Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(warningIcon.ToString())
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfBuilder.Add.Images().InformationImageType(InfoType.Error).Build())
            .VerticalAlignment(VerticalAlignment.Top)
            .Padding.SetTop(1)
            .Build()
            .AddCell(errorIcon.ToString())
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();
    }

    /// <summary>
    /// Starts with a full-width load directions row, then adds icon and text rows for shear load,
    /// normal line load, point load and moment.
    /// </summary>
    private void Loads(ITableBuilder table)
    {
        table.AddCell(instructionLanguage.LoadDirections)
            .ColumnSpan(2)
            .TextAlignment(HorizontalAlignment.Center)
            .Padding.SetTop(1)
            .Build();

        // Unlike the rows after it, this text cell keeps the default vertical alignment.
        table.AddCell(pdfIcons.ShearLoadIcon.GetDefaultIcon())
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.ShearLoad)
            .Build();

        table.AddCell(pdfIcons.LineLoadIcon.GetDefaultIcon())
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.NormalLineLoad)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfIcons.PointLoad.GetDefaultIcon())
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.PointLoad)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        table.AddCell(pdfIcons.PointMomentIcon.GetDefaultIcon())
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.Moment)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        // Places the caller's table into the document, so Loads must stay the last step that adds
        // rows to the explanations table.
        table.Margin.SetAll(0).Padding.SetAll(0)
            .HorizontalAlignment(HorizontalAlignment.Center)
            .AddToDocumentHere();
    }

    /// <summary>
    /// Appends three icon and text rows, but leaves adding the table to the document to the caller.
    /// </summary>
    private void Reactions(ITableBuilder table)
    {
        table.AddCell(pdfIcons.ReactionLoadIcon.GetDefaultIcon())
            .Padding.SetTop(1)
            .Build()
            .AddCell(instructionLanguage.LineLoadReaction)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();

        // The text cell joins the two action-reaction symbol strings with a fixed separator
        // string, then adds a space and the description.
        table.AddCell(pdfIcons.ActionReactionLoadIcon.GetDefaultIcon())
            .Build()
            .AddCell(instructionLanguage.LineLoadActionReactionSymbol + "©̀©" +
                     instructionLanguage.LineLoadActionReactionSymbol2 + " " +
                     instructionLanguage.LineLoadActionReaction)
            .Build();

        // Same exclamation icon as the first explanations row, but blue and at default size.
        table.AddCell(pdfBuilder.Add.Images().FontAwesomeSolid().ExclamationCircle()
                .Color(Color.Blue)
                .Build())
            .Build()
            .AddCell(instructionLanguage.BeamReactions)
            .VerticalAlignment(VerticalAlignment.Top)
            .Build();
    }

    /// <summary>
    /// Draws the example wall on a canvas and returns it as a block element for a table cell.
    /// Coordinates run from x 0 to 50 and y 0 to 60.
    /// </summary>
    private IBlockElement WallExample()
    {
        var canvas = pdfBuilder.Add.Canvas()
            .HereAt(0);

        // Upper band from y 30 to 60 with a notch between x 6 and 21 reaching from y 30 up to 55.
        canvas.AddShape()
            .MoveTo(0, 30)
            .LineTo(6, 30)
            .LineTo(6, 55)
            .LineTo(21, 55)
            .LineTo(21, 30)
            .LineTo(50, 30)
            .LineTo(50, 60)
            .LineTo(0, 60)
            .Close()
            .Set()
            .Fill(Color.LightGray)
            .Stroke(Color.Red)
            .LineWidth(0.1);

        // Lower band from y 0 to 30 with the same notch, from y 0 up to 25. The two bands share
        // the edge at y 30.
        canvas.AddShape()
            .MoveTo(0, 0)
            .LineTo(6, 0)
            .LineTo(6, 25)
            .LineTo(21, 25)
            .LineTo(21, 0)
            .LineTo(50, 0)
            .LineTo(50, 30)
            .LineTo(0, 30)
            .Close()
            .Set()
            .Fill(Color.LightGray)
            .Stroke(Color.Red)
            .LineWidth(0.1);

        // Constant load of 10 along the bottom edge from x 5 back to 0, with a shear line load one
        // unit above it.
        canvas.AddStructure.Forces.LineLoad()
            .StartPoint(5, 0)
            .EndPoint(0, 0)
            .StartValue(10)
            .EndValue(10)
            .Color(Color.Green)
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(5, 1)
            .EndPoint(0, 1)
            .Color(Color.Lime)
            .Build();

        // Load varying from 50 at x 50 to -10 at x 35. The start is flagged compression and the
        // end tension, so each end is coloured by CompressionColor or TensionColor.
        canvas.AddStructure.Forces.LineLoad()
            .StartPoint(50, 0)
            .EndPoint(35, 0)
            .StartValue(50)
            .EndValue(-10)
            .IsStartValueTension(false)
            .IsEndValueTension(true)
            .TensionColor(Color.Red)
            .CompressionColor(Color.Green)
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(50, 1)
            .EndPoint(35, 1)
            .Color(Color.Lime)
            .Build();

        // Load of 30 on the shared edge between x 0 and 6 with the reaction-equals-action icon.
        // Shear lines sit one unit below and one unit above the edge, drawn in opposite
        // directions.
        canvas.AddStructure.Forces.LineLoad()
            .StartPoint(0, 30)
            .EndPoint(6, 30)
            .StartValue(30)
            .EndValue(30)
            .Color(Color.Green)
            .AddReactionEqualActionIcon()
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(0, 29)
            .EndPoint(6, 29)
            .Color(Color.Lime)
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(6, 31)
            .EndPoint(0, 31)
            .Color(Color.Lime)
            .Build();

        // Same pattern between x 32 and 50, going from -10 flagged tension to 30 flagged
        // compression.
        canvas.AddStructure.Forces.LineLoad()
            .StartPoint(32, 30)
            .EndPoint(50, 30)
            .StartValue(-10)
            .EndValue(30)
            .IsStartValueTension()
            .IsEndValueTension(false)
            .AddReactionEqualActionIcon()
            .TensionColor(Color.Red)
            .CompressionColor(Color.Green)
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(32, 29)
            .EndPoint(50, 29)
            .Color(Color.Lime)
            .Build()
            .AddStructure.Forces.ShearLineLoad()
            .StartPoint(50, 31)
            .EndPoint(32, 31)
            .Color(Color.Lime)
            .Build();

        // Point force on the shared edge at x 28, rotated by pi/2, that is 90 degrees.
        canvas.AddStructure.Forces.PointForce()
            .InsertionPoint(28, 30)
            .ActionEqualReaction()
            .Rotate(Math.PI / 2)
            .Color(Color.Red)
            .Build();

        return canvas.ToBlockElement();
    }
}
