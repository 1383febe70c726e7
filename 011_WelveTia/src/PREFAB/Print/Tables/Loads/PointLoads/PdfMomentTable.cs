/*
 * Prints a table of point moments grouped by storey, with optional element names, positions
 * relative to the building's bounding box and the rotated moment value. The class fills PdfTable
 * hooks: ContextBeforeTable draws the heading, Columns creates the table and stores it in Table,
 * and Header and Rows then fill that stored table, so Columns has to run before them. Rows
 * converts moment loads to 2D points with the building's quaternion, drops those whose rotated
 * magnitude is 0.01 or less, sorts them by elevation and assigns them to storeys from that
 * elevation. The print format is read from the repository on each call and decides both the page
 * placement and whether a red link arrow column is added.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Common.ExtensionMethods;
using Common.Geometry;

using Common.Language.Architecture;
using Common.Language.Mechanics;

using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Storey;

using Domain.Language.ElementTypes;

using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;

using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

using FluentPDF.Canvas.Content.Section;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Column;
using FluentPDF.Table.Interface;
using FluentPDF.Text.FontAwesome;

using iText.Layout.Element;

using WelveTia.Print.Tables.Loads;

namespace PREFAB.Print.Tables.Loads.PointLoads
{
    public class PdfMomentTable : PdfTable<PdfLoadTableContext>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Supply the localized words used in the heading and header cells.
        /// </summary>
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public PdfMomentTable(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Checks only the load type, not the 0.01 magnitude limit applied in Rows, so this can
        /// return true while Rows adds no moment rows.
        /// </summary>
        public override bool AnyContent()
        {
            return buildingSelector.Loads.Get.PointLoads().Any(x => x.LoadType == LoadType.Moment);
        }

        public override void ContextBeforeTable()
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format)
            {
                // With less than 50 units of vertical paper area left, the heading and table go on
                // a new A4 portrait page instead.
                if (pdfBuilder.Get.GetRemainingEffectivePaperArea().Y < 50)
                {
                    pdfBuilder
                       .Add
                       .Page()
                       .NewPage(FluentPDF.Enum.PaperSize.A4)
                       .IsPortrait();
                }

                /*
                 *  Tegner en startposisjon for indryk
                 */

                pdfBuilder
                   .Add
                   .Canvas()
                   .HereAt(0)
                   .AddShape()
                   .MoveTo(0, 0)
                   .Build();
            }

            /*
             * Tegner overskrift
             */
            pdfBuilder
               .ContinueCanvas()
               .AddSection()
               .SectionType(FluentPDF.Enum.SectionType.SubSection)
               .InsertionPoint()
               .RelativeToLast()
               .Offset(0, -10)
               .RectanglePosition(LocationRectangle.LeftBottom)
               .Append($"{mechanicsLanguage.Moments.UppercaseFirst()}")
               .VerticalAlignment(VerticalAlignment.Bottom)
               .AddToLayer(Context.LayerName)
               .RemoveSectionNumberAndBookmark()
               .Build();
        }

        public override ITableBuilder Columns()
        {
            IColumnBuilder pdfTableBuilder;
            // Full-size format places the table 4 units below the heading on the same canvas; A4
            // format first closes the heading canvas and moves the page cursor down by its height
            // plus 4 before adding the table to the page.
            switch (unitOfWork.PrintSettingsRepository.GetPrintFormat())
            {
                case PrintFormat.FullSizeFormat:
                    pdfTableBuilder = pdfBuilder
                                     .ContinueCanvas()
                                     .AddTable()
                                     .InsertionPoint()
                                     .RelativeToLast()
                                     .Offset(0, -4)
                                     .RectanglePosition(LocationRectangle.LeftBottom)
                                     .AddToLayer(Context.LayerName);

                    break;
                case PrintFormat.A4Format:
                    PdfPoint sectionSize = pdfBuilder.ContinueCanvas().GetCurrentCanvasSize();
                    pdfBuilder.ContinueCanvas().Build();
                    // Example: with the cursor at Y 700 and a heading canvas 20 high, the table
                    // starts at Y 676.
                    pdfBuilder.Set.CursorPositionPage(0, pdfBuilder.Get.YCursorPositionPage() - sectionSize.Y - 4);
                    pdfTableBuilder = pdfBuilder.Add
                                                .Table()
                                                .AddToLayer(Context.LayerName);

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Column order must match the header and row cells: storey (40), optional element
            // (50), x and y (15 each), arrow icon (12) and moment value (20); the header's M cell
            // spans the last two.
            pdfTableBuilder
               .AddColumn()
               .Width(40)
               .TextAlignment(HorizontalAlignment.Center);

            if (Context.IsElementConnectionVisible)
            {
                pdfTableBuilder
                   .AddColumn()
                   .Width(50)
                   .TextAlignment(HorizontalAlignment.Center);
            }

            pdfTableBuilder
               .AddColumn()
               .Width(15)
               .Duplicate(2)
               .AddColumn()
               .Width(12)
               .AddColumn()
               .Width(20);

            // Only full-size rows add a fifth data cell, the red link arrow, so this column exists
            // only in that format.
            if (unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat)
            {
                /**
                 * Ekstra bredde for å unngå liggende fonttype på tall i fluent.
                 */
                pdfTableBuilder
                   .AddColumn()
                   .Width(10);
            }

            // Header and Rows write into this stored table, so they rely on Columns having run
            // first.
            Table = pdfTableBuilder.Build();

            return Table;
        }

        public override ITableBuilder Header()
        {
            Table
               .AddExcelExport()
               .AddBookmarkLocation()
               .LeftTopCorner();

            Table
               .AddTopLine();

            Table
               .AddCell(architectureLanguage.Storey.UppercaseFirst())
               .TextAlignment(HorizontalAlignment.Center)
               .Build();

            if (Context.IsElementConnectionVisible)
            {
                Table
                   .AddCell(elementTypesLanguage.Element)
                   .Build();
            }

            return Table
               .AddCell(pdfBuilder
                                .Add
                                .Text()
                                .AppendMath("x")
                                .Append(", m")
                                .Build()
                       )
               .Build()
               .AddCell(pdfBuilder
                                .Add
                                .Text()
                                .AppendMath("y")
                                .Append(", m")
                                .Build()
                       )
               .Build()
               .AddCell(pdfBuilder
                                .Add
                                .Text()
                                .AppendMath("M")
                                .Append(", kNm")
                                .Build()
                       )
               .ColumnSpan(2)
               .Build()
               .HorizontalAlignment(HorizontalAlignment.Center)
               .AddMidLine()
               .HeaderComplete();
        }

        public override ITableBuilder Rows()
        {
            PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat();
            // LINQ OrderBy is stable, so the final order is by Y with ties keeping the X-then-Y
            // order from GetOrderedMoments2D; for example (2,1), (1,1), (0,3) become (1,1), (2,1),
            // (0,3).
            List<Moment2D> orderedMoment2Ds = GetOrderedMoments2D(buildingSelector)
                                             .Where(moment2D => IsMomentLoadOnPlane(moment2D.Moment))
                                             .OrderBy(x => x.Location2D.Y)
                                             .ToList();

            // Its minimum point is the origin for the printed x and y; a moment at (5.2, 3.0) with
            // minimum (1.2, 0.0) prints as 4.0 and 3.0.
            BoundingBox2D buildingBoundBox = buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage();
            // Makes the separator line appear only between storey groups, never above the first
            // one.
            bool isFirstMomentAssignedToStorey = true;

            // Storeys are printed in repository order; a moment whose elevation maps to none of
            // the listed storey Guids gets no row.
            foreach (IStorey storey in unitOfWork.StoreyRepository.GetAll())
            {
                // The Y of the 2D location is used as the elevation, and the lookup repeats for
                // every moment in every storey.
                List<Moment2D> moment2DGroupByStorey = orderedMoment2Ds.Where(x => unitOfWork.StoreyRepository.FindStoreyFromElevationHeight(x.Location2D.Y) == storey.Guid)
                                                                       .ToList();
                if (moment2DGroupByStorey.Any())
                {
                    if (isFirstMomentAssignedToStorey)
                    {
                        isFirstMomentAssignedToStorey = false;
                    }
                    else
                    {
                        Table
                           .AddLineBetween()
                           .StartIndex(0)
                           .ToLastColumn();
                    }

                    // One storey cell spans every row of the group, so it is added once before the
                    // group's rows.
                    Table
                       .AddCell(storey.Name)
                       .MaxWidth(40)
                       .RowSpan(moment2DGroupByStorey.Count)
                       .VerticalAlignment(VerticalAlignment.Middle)
                       .Build();

                    foreach (Moment2D moment2D in moment2DGroupByStorey)
                    {
                        // Uses the same quaternion rotation as IsMomentLoadOnPlane, so every value
                        // printed here has a magnitude above 0.01.
                        double rotatedMoment =moment2D.Moment.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion());

                        Point2D rotatedTransformRelativeToAnchorage = moment2D.Location2D;

                        if (Context.IsElementConnectionVisible)
                        {
                            Table
                               .AddCell(GetElementName(moment2D.Moment.AssignedToElementGuid, buildingSelector))
                               .MaxWidth(50)
                               .Build();
                        }

                        Table
                           .AddCell(rotatedTransformRelativeToAnchorage.X - buildingBoundBox.MinimumPoint.X)
                           .Build()
                           .AddCell(rotatedTransformRelativeToAnchorage.Y - buildingBoundBox.MinimumPoint.Y)
                           .Build();

                        // The icon direction comes from the sign of the rotated value printed next
                        // to it.
                        Table
                           .AddCell(MomentArrow(rotatedMoment))
                           .Build()
                           .AddCell(rotatedMoment)
                           .Build();

                        // The link arrow targets the untranslated 2D location multiplied by 10,
                        // not the bounding-box-relative values shown in the x and y cells.
                        if (printFormat == PrintFormat.FullSizeFormat)
                        {
                            Table
                               .AddCell(pdfBuilder
                                               .Add
                                               .Images()
                                               .FontAwesomeRegular()
                                               .ArrowAltCircleRightRegular()
                                               .Color(Color.Red)
                                               .Build())
                               .Action
                               .AddArrow()
                               .ArrowTo((rotatedTransformRelativeToAnchorage.X * 10), (rotatedTransformRelativeToAnchorage.Y * 10))
                               .ArrowLineStartLocation(LocationRectangle.Center)
                               .Color(Color.Red)
                               .Build()
                               .Build();
                        }
                    }
                }
            }

            return Table;
        }

        /// <summary>
        /// Keeps only moment loads, projects each placement to 2D once through Moment2D, and sorts
        /// by X and then Y, both rounded to 2 decimals so that, for example, X values 1.004 and
        /// 0.996 count as equal and Y decides their order.
        /// </summary>
        private static IList<Moment2D> GetOrderedMoments2D(IDataSelector buildingSelector)
        {
            return buildingSelector.Loads.Get.PointLoads()
                                   .Where(x => x.LoadType == LoadType.Moment)
                                   .ToList()
                                   .Select(moment => new Moment2D(moment, buildingSelector))
                                   .ToList()
                                   .OrderBy(x => x.Location2D.X.Round(2))
                                   .ThenBy(x => x.Location2D.Y.Round(2))
                                   .ToList();
        }

        /// <summary>
        /// Searches shell FEM marks first and bars on the plane second, so a bar match overrides a
        /// shell match; if neither matches, the result is an empty string.
        /// </summary>
        private static string GetElementName(Guid elementGuid, IElementTypeBuilder buildingSelector)
        {
            string elementName = "";

            IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark> shell = buildingSelector.Shells().GetFEMMarks().FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (shell != null)
            {
                elementName = shell.Element.Name;
            }

            IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark> bar = buildingSelector.Bars().GetAllBarsOnPlane().FirstOrDefault(x => x.Element.Guid == elementGuid);

            if (bar != null)
            {
                elementName = bar.Element.Name;
            }

            return elementName;
        }

        /// <summary>
        /// Example: a rotated moment of -0.005 is dropped and -0.02 is kept; a magnitude of exactly
        /// 0.01 is also dropped, because the comparison is strict.
        /// </summary>
        private bool IsMomentLoadOnPlane(IPointLoad pointLoad)
        {
            if (pointLoad.LoadType != LoadType.Moment)
            {
                return false;
            }

            double rotatedMomentLoad = pointLoad.GetRotatedMomentLoad(buildingSelector.Location.Get.Quaternion());
            double lowerLimitNotZero = Math.Pow(10, -2);

            return Math.Abs(rotatedMomentLoad) > lowerLimitNotZero;
        }

        /// <summary>
        /// Positive moments get the counterclockwise icon, while zero and negative moments get the
        /// clockwise one; zero cannot reach this method from Rows because of the 0.01 filter.
        /// </summary>
        private IBlockElement MomentArrow(double moment)
        {
            IFontBuilder textBuilder = 0 < moment ?
                                           pdfBuilder
                                              .Add
                                              .Images()
                                              .ModernUI()
                                              .TransformRotateCounterclockwise()
                                                       :
                                           pdfBuilder
                                              .Add
                                              .Images()
                                              .ModernUI()
                                              .TransformRotateClockwise()
                                              ;

            return textBuilder
                  .Size(FontSize.tiny)
                  .Build()
                  .Build();
        }

        /// <summary>
        /// Pairs a point load with its 2D location, computed once from the building quaternion when
        /// the object is created, so sorting and storey lookup reuse the same point.
        /// </summary>
        private class Moment2D
        {
            public Moment2D(IPointLoad moment, IDataSelector buildingSelector)
            {
                Moment = moment;
                Location2D = moment.Placement.TransformToPoint2D(buildingSelector.Location.Get.Quaternion());
            }

            public IPointLoad Moment { get; }

            public Point2D Location2D { get; }
        }
    }
}
