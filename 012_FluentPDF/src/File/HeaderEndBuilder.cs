/*
 * Draws the page header: a rule across the text area, the headers of the current sections as links
 * beneath its left end, and an optional table of user name, email and checker beneath its right
 * end. It runs as a PDF document event handler. Each event first finishes the header for the page
 * recorded by the previous event and flushes tool tips. It then records the new page, its size and
 * its number in ToolTips for the next round. The isBuild flag makes AddHeader draw at most once
 * per recorded page, whether it is reached from an event or called directly.
 */
using System;

using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.Settings.Header;
using FluentPDF.Table;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;

using iText.Kernel.Events;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout;
using iText.Layout.Element;

namespace FluentPDF.File
{
    internal sealed class HeaderEndBuilder : IEventHandler
    {
        private readonly HeaderSettings headerSettings;
        private readonly IPdfBuilder pdfBuilder;

        private CanvasBuilder canvasBuilder;
        private PdfDocument pdfDoc;
        /// <summary>
        /// True once the header for the page now held in ToolTips has been drawn; reset at the end
        /// of each event.
        /// </summary>
        private bool isBuild = false;

        internal HeaderEndBuilder(IPdfBuilder pdfBuilder, HeaderSettings headerSettings)
        {
            this.pdfBuilder = pdfBuilder;
            this.headerSettings = headerSettings;
        }

        public void HandleEvent(Event e)
        {
            PdfDocumentEvent docEvent = (PdfDocumentEvent)e;
            pdfDoc = docEvent.GetDocument();

            // Runs before ToolTips is updated, so the header goes onto the page the previous event
            // recorded, with that page's size and number.
            AddHeader();
            pdfBuilder.FlushToolTips();

            ToolTips.Page = docEvent.GetPage();
            Rectangle t = ToolTips.Page.GetPageSize();
            ToolTips.PageSize = new PdfPoint(t.GetWidth(), t.GetHeight());
            ToolTips.PageNumber = docEvent.GetDocument().GetNumberOfPages();

            // Cleared last, so the page just recorded gets its header on the next AddHeader call.
            isBuild = false;
        }

        /// <summary>
        /// Returns false, meaning no header, when the current page number is in PagesToSkip;
        /// returns true otherwise, including when skipping is off. Entries below the current page
        /// are removed as the scan passes them. For example, PagesToSkip {1, 4} on page 3 drops 1,
        /// keeps 4 and returns true.
        /// </summary>
        private bool IsHeaderSkippedThisPage()
        {
            if (headerSettings.IsThisPageHeaderSkipped)
            {
                for (int i = 0; i < headerSettings.PagesToSkip.Count; i++)
                {
                    int pageNumber = headerSettings.PagesToSkip[i];
                    if (pageNumber == ToolTips.PageNumber)
                    {
                        return false;
                    }

                    if (pageNumber < ToolTips.PageNumber)
                    {
                        headerSettings.PagesToSkip.RemoveAt(i);
                        // Steps back after RemoveAt so the element shifted into slot i is not
                        // skipped.
                        i--;
                    }
                }
            }

            return true;
        }

        internal void AddHeader()
        {
            if (isBuild)
            {
                return;
            }

            // No event has run yet, so there is no page to draw on; only the pending tool tips are
            // flushed.
            if (pdfDoc == null)
            {
                pdfBuilder.FlushToolTips();
                return;
            }

            if (!IsHeaderSkippedThisPage())
            {
                return;
            }

            // When the page canvas's content stream has no output stream, the header is left out
            // and isBuild stays false.
            if (ToolTips.GetPdfCanvas().GetContentStream().GetOutputStream() == null)
            {
                return;
            }


            canvasBuilder = new CanvasBuilder(pdfBuilder);


            // UserInformation is entered when a logo path is set with the logo flag on, or when
            // user information is visible. It returns at once unless IsUserInformationVisible
            // holds, so the logo condition alone adds nothing here.
            if ((!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath())
                 && headerSettings.IsCompanyLogoInHeader)
                || (headerSettings.IsUserInformationVisible))
            {
                UserInformation();
            }

            // AddLine creates the shape registered as HeaderLine, which both the section table and
            // the user table use as their anchor.
            AddLine();

            // One Build draws the rule and both tables together; isBuild is set only after it
            // returns.
            canvasBuilder.Build();
            isBuild = true;
        }

        /// <summary>
        /// Places a two-column table 2 mm from the page's left edge and 1 mm below its top, with
        /// the program logo at 5 by 5 beside the program version in size 8 text. Without a
        /// ProgramLogoHeader the canvas is built empty.
        /// </summary>
        private void AddVersionNumber(int pageNumber)
        {
            CanvasBuilder cb = new CanvasBuilder(pdfBuilder);
            cb.CanvasLocation
                .RelativeToPage(2, ToolTips.PageSize.Y / Conversion.PointToMillimeter - 1)
                .LeftTop();


            if (headerSettings.ProgramLogoHeader != null)
            {
                //Add Logo of Program and Version
                cb.AddTable()
                    .InsertionPoint(0, 0)
                    .AddColumn()
                    .Width(-1)
                    .AddColumn()
                    .Width(-1)
                    .Build()
                    .AddCell(
                        pdfBuilder.Add.Images().ImageFromStream()
                            .ReadCanvas(headerSettings.ProgramLogoHeaderName)
                            .Width(5)
                            .Height(5)
                            .Build())
                    .Margin.SetAll(0)
                    .Padding.SetAll(0)
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Build()
                    .AddCell(
                        pdfBuilder.Add.Text(pdfBuilder.Settings.GetProgramVersion())
                            .TextStyle.Color(Color.PribeDex).Size(8).Return()
                            .Build())
                    .VerticalAlignment(VerticalAlignment.Middle)
                    .Margin.SetAll(0).Padding.SetAll(1)
                    .Build().Padding.SetAll(0)
                    .Margin.SetAll(0);
            }

            cb.Build();
        }

        private void AddLine()
        {
            // The anchor sits at the left margin and 8 mm above the top margin line: for a 297 mm
            // page with a 20 mm top margin, y = 297 + 8 - 20 = 285 mm.
            canvasBuilder
                .CanvasLocation
                .RelativeToPage(pdfBuilder.Document.GetLeftMargin() / Conversion.PointToMillimeter,
                    ToolTips.PageSize.Y / Conversion.PointToMillimeter
                    + 8 - pdfBuilder.Document.GetTopMargin()
                    / Conversion.PointToMillimeter).LeftTop();

            // The rule is the page width less both margins in millimetres, so it spans the text
            // area: a 210 mm page with 20 mm margins gives 170 mm. It is registered as HeaderLine,
            // the name both header tables use to find it.
            canvasBuilder
                .AddShape()
                .MoveTo(0,
                    0)
                .LineTo(ToolTips.PageSize.X / Conversion.PointToMillimeter -
                        (pdfBuilder.Document.GetLeftMargin() + pdfBuilder.Document.GetRightMargin())
                        / Conversion.PointToMillimeter, 0).Set()
                .Stroke(Color.Black)
                .SetBuildReference("HeaderLine")
                .Build();

            ITableBuilder table = canvasBuilder.AddTable()
                .InsertionPoint()
                .RelativeToBuildReference("HeaderLine")
                .RectanglePosition(LocationRectangle.LeftBottom)
                .AddColumn()
                .Width(-1)
                .TextAlignment(HorizontalAlignment.Left)
                .Build();

            // Headers and their link targets are read as parallel arrays, where index i of one
            // pairs with index i of the other, and both need at least three entries.
            string[] sections = Text.Sections.Sections.Headers();
            string[] references = Text.Sections.Sections.HeaderReferences();
            for (int i = 0; i < 3; i++)
            {
                if (sections[i] != null)
                {
                    table
                        .AddCell(pdfBuilder.Add
                            .Text(sections[i]).Action.ReferenceTo(references[i]).Build())
                        .Padding.SetAll(0)
                        .Margin.SetAll(0)
                        .VerticalAlignment(VerticalAlignment.Middle)
                        .Height(8)
                        .Build();
                }
                else
                {
                    // An empty cell of the same 8 mm height stands in for a missing header level,
                    // so the other headers keep their places.
                    table
                        .AddCell("")
                        .Padding.SetAll(0)
                        .Margin.SetAll(0)
                        .Height(8)
                        .Build();
                }
            }

            // Top and left alignment pin the section table under the left end of the rule.
            table
                .VerticalAlignment(VerticalAlignment.Top)
                .HorizontalAlignment(HorizontalAlignment.Left)
                .Build();
        }

        /// <summary>
        /// Builds a two-column table holding the company logo at height 30 and width 40, with a 5
        /// left margin and an 8 top margin, and adds it straight to the given iText canvas. It does
        /// nothing without a logo path or with the logo flag off.
        /// </summary>
        private void CompanyLogo(iText.Layout.Canvas canvas)
        {
            string path = pdfBuilder.Settings.CompanyInformation.GetCompanyLogoPath();
            if (string.IsNullOrEmpty(path) || !headerSettings.IsCompanyLogoInHeader)
            {
                return;
            }

            ITableBuilder companyLogo = pdfBuilder.Add.Table()
                .AddColumn()
                .Width(-1)
                .AddColumn()
                .Width(-1)
                .TextAlignment(HorizontalAlignment.Left)
                .Build()
                .HorizontalAlignment(HorizontalAlignment.Left)
                .Margin.SetTop(8)
                .AddCell(pdfBuilder.Add.Images().ImageFromStream().Path(path).Height(30).Width(40).Margin.SetLeft(5)
                    .Build().Build())
                .Build();


            canvas.Add(companyLogo.Build());
        }

        private void UserInformation()
        {
            if (!headerSettings.IsUserInformationVisible)
            {
                return;
            }

            // Two columns, icon then text, placed under the right end of HeaderLine. Each filled
            // field below adds one icon cell and one text cell, so each field takes one row.
            ITableBuilder userTable = canvasBuilder.AddTable()
                .InsertionPoint()
                .RelativeToBuildReference("HeaderLine")
                .RectanglePosition(LocationRectangle.RightBottom)
                .AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left)
                .AddColumn().Width(-1).TextAlignment(HorizontalAlignment.Left)
                .Build();

            if (!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetUserFullName()))
            {
                BlockElementAction userIcon = pdfBuilder.Add.Images()
                    .FontAwesomeSolid().UserSolid().Build();
                UserInformationIcon(userTable, userIcon);

                userTable.AddCell(pdfBuilder.Add.Text(pdfBuilder.Settings.CompanyInformation.GetUserFullName())
                        .TextStyle.Size(Enum.FontSize.Normalsize)
                        .Return().Build()).Padding.SetAllAnd(0).SetRight(1)
                    .Margin.SetAll(0).VerticalAlignment(VerticalAlignment.Middle).Height(8).Build();
            }

            if (!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetUserEmail()))
            {
                // The envelope icon and the email text both link to the same mailto address, with
                // the project name as the subject.
                BlockElementAction emailIcon = pdfBuilder.Add.Images()
                    .FontAwesomeSolid().EnvelopeSolid().Action.Hyperlink(
                        "mailto:" + pdfBuilder.Settings.CompanyInformation.GetUserEmail() + "?subject=" +
                        pdfBuilder.Settings.CompanyInformation.GetProjectName()).Build();
                UserInformationIcon(userTable, emailIcon);
                userTable.AddCell(pdfBuilder.Add.Text(pdfBuilder.Settings.CompanyInformation.GetUserEmail())
                        .TextStyle.Size(Enum.FontSize.Normalsize)
                        .Return().Build()).Action.Hyperlink("mailto:" +
                                                            pdfBuilder.Settings.CompanyInformation.GetUserEmail() +
                                                            "?subject=" +
                                                            pdfBuilder.Settings.CompanyInformation.GetProjectName())
                    .Padding.SetAllAnd(0).SetRight(1)
                    .Margin.SetAll(0).VerticalAlignment(VerticalAlignment.Middle).Height(8).Build();
            }

            if (!string.IsNullOrEmpty(pdfBuilder.Settings.CompanyInformation.GetCheckedByUsed()))
            {
                BlockElementAction checkByIcon = pdfBuilder.Add.Images()
                    .FontAwesomeSolid().UserCheck().Build();
                UserInformationIcon(userTable, checkByIcon);

                userTable.AddCell(pdfBuilder.Add.Text(pdfBuilder.Settings.CompanyInformation.GetCheckedByUsed())
                        .TextStyle.Size(Enum.FontSize.Normalsize)
                        .Return().Build()).Padding.SetAll(0)
                    .Margin.SetAll(0).VerticalAlignment(VerticalAlignment.Middle).Height(8).Build();
            }

            userTable.HorizontalAlignment(HorizontalAlignment.Right)
                .VerticalAlignment(VerticalAlignment.Top).Build();
        }

        /// <summary>
        /// Right padding 2 separates the icon from its text, and height 8 matches the text cells so
        /// icon and text share one line.
        /// </summary>
        private void UserInformationIcon(ITableBuilder table, BlockElementAction icon)
        {
            table.AddCell(icon).Padding.SetAllAnd(0).SetRight(2)
                .Margin.SetAll(0).VerticalAlignment(VerticalAlignment.Middle).Height(8).Build();
        }
    }
}
