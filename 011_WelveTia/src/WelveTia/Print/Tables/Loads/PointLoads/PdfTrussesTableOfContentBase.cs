/*
 * Shared base for truss result tables in which each element fills several rows, with the row count
 * supplied by the subclass through CalculateRowSpan. FillRowsByStorey writes the storey,
 * grid-line, name and icon cells stretched over those rows, then calls AddForceValues. It draws a
 * separator after each element but the last. AddNormalForce and AddShearForce write force cells: a
 * normal force takes two cells, a sign mark and its size, and a shear force takes one.
 */
using FluentPDF.File;
using PREFAB.Print.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Print.Tables.Bars.TableOfContent;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Storey;
using static Common.ExtensionMethods.ExtensionMethods;
using FluentPDF.Enum;

namespace WelveTia.Print.Tables.Loads.PointLoads
{
    public abstract class PdfTrussesTableOfContentBase : BarTableOfContentBase
    {
        protected abstract int CalculateRowSpan();

        /// <summary>
        /// Cell text for negative normal forces, drawn in red. The Excel export gets the
        /// compression word instead.
        /// </summary>
        private readonly char compressionSymbolUnicodeChar = '\u0312';
        /// <summary>
        /// Cell text for positive normal forces, drawn in blue. The Excel export gets the tension
        /// word instead.
        /// </summary>
        private readonly char tensionSymbolUnicodeChar = '\u0313';

        private readonly BarInformationService barInformationService = new BarInformationService();

        protected readonly int loadCombinationCellWidth = 50;

        public PdfTrussesTableOfContentBase(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork, PdfIcons pdfIcons, PdfCanvasColumns pdfCanvasColumns, PdfCanvasBeams pdfCanvasBeams)
            : base(pdfBuilder, unitOfWork, pdfIcons, pdfCanvasColumns, pdfCanvasBeams)
        { }

        protected override void FillRowsByStorey(List<IElementDefinition<IBarLocationMark>> elementsOnStorey)
        {
            bool firstIteration = true;
            // The list must hold at least one element, since Last() throws on an empty sequence.
            Guid lastElementGuid = elementsOnStorey.Last().Element.Guid;
            foreach (var element in elementsOnStorey)
            {
                var iElement = element.Element;

                Guid storeyGuid = iElement.Storey;
                IStorey istorey = unitOfWork.StoreyRepository.Get(storeyGuid);

                // Called for each element, but the first result also sizes the storey entry, so it
                // must return the same value every time. Three trusses with a span of 2 give 6
                // storey rows.
                int rowSpan = CalculateRowSpan();

                if (firstIteration)
                {
                    firstIteration = false;
                    AddStoreyInformation(istorey.Name, elementsOnStorey.Count * rowSpan, istorey.Guid);
                }
                GridLine(element, rowSpan);
                commonBarTableService.AddElementName(Table, iElement, rowSpan);


                IBarMark iBarMark = unitOfWork.BarRepository.Get(iElement.MarkGuid);
                if (iBarMark == null)
                {
                    // A skipped icon cell keeps later cells in place; like AddElementImage, it
                    // covers the truss's rows.
                    SkipCell();
                }
                else
                {
                    commonBarTableService.AddElementImage(Table, pdfBuilder, iBarMark, iElement.Guid, rowSpan);
                }
                AddForceValues(iElement.Guid);       
                
                // No separator is drawn after the last element. Because the check compares by
                // Guid, an earlier element sharing that Guid would also get none.
                if(iElement.Guid != lastElementGuid)
                {
                    // The line starts at column index 2, so the first two columns are not crossed.
                    Table.AddLineBetween().StartIndex(2).ToLastColumn();
                }
            }
        }

        /// <summary>
        /// Always writes two cells so the columns stay aligned. Zero gives an empty mark and the
        /// raw 0. A negative value gives a red compression mark and its absolute value rounded to
        /// no decimals. A positive value gives the same in blue with the tension mark. For example,
        /// -12.6 becomes the compression mark followed by 12.6 made positive and rounded.
        /// </summary>
        protected void AddNormalForce(double forceValue)
        {
            if (forceValue == 0)
            {
                Table
                    .AddCell("")
                        .Build()
                    .AddCell(forceValue)
                        .Build();
            }
            else if (forceValue < 0)
            {
                Table
                    .AddCell(compressionSymbolUnicodeChar.ToString())
                        .Color(FluentPDF.Enum.Color.Red)
                        .Margin.SetAll(0)
                        .Padding.SetAll(0)
                        .OverwriteValueInExcelExport(mechanicsLanguage.Compression)
                        .Build()
                    .AddCell(Math.Abs(forceValue).Round(0))
                        .Color(FluentPDF.Enum.Color.Red)
                        .Build();
            }
            else if (forceValue > 0)
            {
                Table
                    .AddCell(tensionSymbolUnicodeChar.ToString())
                        .Color(FluentPDF.Enum.Color.Blue)
                        .Margin.SetAll(0)
                        .Padding.SetAll(0)
                        .OverwriteValueInExcelExport(mechanicsLanguage.Tension)
                        .Build()
                    .AddCell(Math.Abs(forceValue).Round(0))
                        .Color(FluentPDF.Enum.Color.Blue)
                        .Build();
            }
        }

        /// <summary>
        /// Writes one cell that keeps the sign, rounded to no decimals, unlike AddNormalForce,
        /// which splits the sign from the magnitude.
        /// </summary>
        protected void AddShearForce(double forceValue)
        {
            Table
                .AddCell(forceValue.Round(0))
                    .Build();
        }
    }
}
