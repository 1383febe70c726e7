/*
 * Builds a PDF table that lists bars grouped by storey, with shared helpers for the storey cell,
 * the grid-line cell and load-combination force cells. Rows walks storeys by ascending height and
 * hands each non-empty group of bars to the subclass's FillRowsByStorey, putting a mid line
 * between groups. Subclasses fill the cells and call back into AddStoreyInformation, GridLine and
 * AddLoadCombinationCellValue, with SkipCell and AddForceValues left for them to define. All
 * lookups of storeys, grid lines and load combinations go through the injected unit of work.
 */
using Common.Language.Architecture;
using Common.Language.BuildingElements;
using Common.Language.Default;
using Common.Language.Mechanics;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Common.Style;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Text.Regular;
using FluentPDF.ExtensionMethods;
using PREFAB.Print.Tables;
using iText.Layout.Element;
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Common.Math;
using MoreLinq;
using PREFAB.Print.Tables.Bars.TableOfContent;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Storey;
using WelveTia.Print.StoreyFloorPlan;


namespace WelveTia.Print.Tables.Loads.PointLoads
{
    /// <summary>
    /// Abstract base whose rows come from Context.Bars; subclasses decide the columns of each row,
    /// and the helpers here assume they are called in column order on the shared Table.
    /// </summary>
    public abstract class BarTableOfContentBase: PdfTable<PdfBarsTableOfContentContext>
    {
        /// <summary>
        /// Its Add.Canvas call creates the canvas that GridLineToolTip draws into.
        /// </summary>
        protected IPdfBuilder pdfBuilder;
        protected readonly PdfIcons pdfIcons;
        protected readonly PdfCanvasColumns pdfCanvasColumns;
        protected readonly PdfCanvasBeams pdfCanvasBeams;

        protected readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        protected readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        protected readonly Common.Language.Geometry.GeometryLanguage geometryLanguage = new Common.Language.Geometry.GeometryLanguage();
        protected readonly PrintingLanguage printingLanguage = new PrintingLanguage();
        protected readonly BuildingElementsLanguage buildingElementsLanguage = new BuildingElementsLanguage();
        protected readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        protected readonly CommonBarTableService commonBarTableService = new CommonBarTableService();
        
        /// <summary>
        /// Source of the storeys, grid lines and load-combination names read while building rows.
        /// </summary>
        protected readonly IUnitOfWork unitOfWork;

        public BarTableOfContentBase(IPdfBuilder pdfBuilder, IUnitOfWork unitOfWork,
            PdfIcons pdfIcons, PdfCanvasColumns pdfCanvasColumns, PdfCanvasBeams pdfCanvasBeams)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasColumns = pdfCanvasColumns;
            this.pdfCanvasBeams = pdfCanvasBeams;
        }
        
        public override bool AnyContent()
        {
            // Gives a result only when the context holds at least one bar; Rows reads the same
            // Bars list.
            return Context.Bars.Any();
        }
        public override ITableBuilder Rows()
        {
            var printStorey = true;

            // Sorting by Height makes lower storeys come first; bars whose Element.Storey matches
            // no stored storey are never printed.
            foreach (var storey in unitOfWork.StoreyRepository.GetAll().OrderBy(x => x.Height))
            {
                var elementsOnStorey = Context.Bars
                    .Where(x => x.Element.Storey == storey.Guid)
                    .ToList();

                // Storeys without bars are skipped before the flag is touched, so they add neither
                // rows nor a separating line.
                if (!elementsOnStorey.Any()) continue;
                
                // The flag is true only for the first printed storey, so a mid line goes between
                // groups but not above the first; with three filled storeys there are two mid
                // lines.
                if (!printStorey)
                {
                    Table.AddMidLine();
                }
                else
                {
                    printStorey = false;
                }
                FillRowsByStorey(elementsOnStorey);
            }
            
            return Table;
        }

        protected abstract void FillRowsByStorey(List<IElementDefinition<IBarLocationMark>> elementsOnStorey);

        /// <summary>
        /// Add storey information and a hyper link to the floor plan of the storey
        /// </summary>
        protected void AddStoreyInformation(string storeyName, int rowSpan, Guid storeyGuid)
        {
            // The link target is the storey Guid followed by the enum member name, so the floor
            // plan's anchor must use the same format; RowSpan lets one storey cell cover all the
            // rows of its bars.
            Table.AddCell(storeyName)
                .MaxWidthToCellSize()
                .RowSpan(rowSpan)
                .Action.ReferenceTo($"{storeyGuid}{StoreyFloorPlanEnum.FloorPlan}")
                .Build();
        }
        
        /// <summary>
        /// Adds the grid lines on which the element is located to the table
        /// </summary>
        protected void GridLine(IElementDefinition<IBarLocationMark> elementDefinition, int rowSpan)
        {
            // The grid lines are searched from the midpoint of the bar's 3D segment, not from its
            // placement point.
            Point3D centerPoint = elementDefinition.GetBarLineSegment3D().GetCenter();
            var gridLines = unitOfWork.GridLineRepository.GetClosestGridLineInterSection(centerPoint).ToList();
            if (!gridLines.Any())
            {
                // With no nearby grid line the subclass still fills this column, so later cells
                // keep their place.
                SkipCell();
                return;
            }
            // Names are joined in the order the repository returns them, for example "A" and "3"
            // become "A-3".
            var toAdd = gridLines.Select(x => x.GetGridLineName());
            var toolTip = Table.AddCell(string.Join("-",toAdd))
                .MaxWidthToCellSize()
                .TextAlignment(HorizontalAlignment.Center)
                .RowSpan(rowSpan);
            // value is |left vector · Z|: 1 for a left vector along Z, 0 for a horizontal one, 0.8
            // for (0.6, 0, 0.8).
            var value = Math.Abs(elementDefinition.Element.Quaternion.GetLeftVector().DotProduct( new Point3D(0, 0, 1)));
            // Only bars within 1e-3 of either case get the drawing tooltip; the 0.8 example falls
            // between and gets a plain cell, matching the two branches of DrawElement.
            if ( Math.Abs(value - 1) > Math.Pow(10, -3) && value > Math.Pow(10, -3))
                toolTip.Build();
            else
                toolTip.Action.ToolTip().Add(GridLineToolTip(gridLines,elementDefinition)).Build().Build();
        }
        
        
        protected IBlockElement GridLineToolTip(List<IGridLine> gridLines,IElementDefinition<IBarLocationMark> bar)
        {
            pdfBuilder.Add.Canvas().HereAt(0);
            var canvas = pdfBuilder.Add.Canvas().HereAt(0);

            DrawElement(bar);

            // The starting box spans 3 units each way from the placement, so it is 6 by 6 before
            // it grows.
            var barPoint = new Point2D(bar.Element.Placement);
            var boundingBox = new BoundingBox2D(barPoint.DeepCopy().Subtract(3,3),
                barPoint.DeepCopy().Add(3,3));

            // For a bar whose left vector is horizontal, the box also takes in the segment's
            // second end point so that end falls inside the drawing.
            if (Math.Abs(bar.Element.Quaternion.GetLeftVector().DotProduct(new Point3D(0, 0, 1))) <
                Math.Pow(10, -3))
            {
                boundingBox.Add(bar.GetBarLineSegment3D().Point2);
            }
            

            foreach (var gridLine in gridLines)
            {
                var direction = Line2D.NewLine()
                    .StartPoint(gridLine.StartPoint).EndPoint(gridLine.EndPoint)
                    .GetVectorFromLineToPoint(barPoint);
                    
                // Each nearby grid line grows the box to a point offset from the bar by 1.5 times
                // its line-to-point vector, so the line lies inside the box with a margin.
                boundingBox.Add(barPoint.DeepCopy().Add(direction.Scale(1.5)));
            }

            // Label size is a fifth of the smaller box side: a 10 by 6 box gives 2 by 1.2 and a
            // size of 1.2.
            var diagonal = boundingBox.Size.DeepCopy().Scale(1d/5.0);
            var size = Math.Min(diagonal.X, diagonal.Y);

            // Every grid line is clipped to the box, so lines that only pass through the drawn
            // area appear as well as the nearby ones.
            foreach (var gridLine in unitOfWork.GridLineRepository.GetAll())
            {
                var line = Line2D.NewLine().StartPoint(gridLine.StartPoint).EndPoint(gridLine.EndPoint);
                var intersectionPoints = boundingBox.GetLineIntersectionPoints(line);
                
                if(intersectionPoints.Count < 2)continue;

                // When both hits coincide, as at a box corner, the second is pushed 0.1 along the
                // line so a non-zero segment is still drawn.
                if (intersectionPoints[0].Equals(intersectionPoints[1]))
                {
                    intersectionPoints[1] = intersectionPoints[0].DeepCopy().Add(line.Direction.DeepCopy().Scale(0.1));
                }
                // Nearby grid lines get z-index 11 and the rest 10, so their labels sit above the
                // others where they overlap.
                var zIndx = gridLines.Any(x => x.Equals(gridLine)) ? 11 :10;
                
                canvas.AddShape()
                    .MoveTo(intersectionPoints[0].X, intersectionPoints[0].Y)
                    .LineTo(intersectionPoints[1].X, intersectionPoints[1].Y)
                    .Set().Stroke(Color.LightGray)
                    .Build()
                    .AddContentInCircle().InsertionPoint(intersectionPoints[0].X, intersectionPoints[0].Y)
                        .Append(gridLine.GetGridLineName()).TextStyle
                        .Size(size).Return()
                        .SetZIndex(zIndx)
                    .Build();
            }
       
            // Whatever the box size, the drawing is scaled to 50 by 50 when the canvas is built.
            return canvas
                .Scaling().ScaleToSizeAtBuild(50,50)
                .Build()
                .ToBlockElement();
        }
        
        protected void DrawElement(IElementDefinition<IBarLocationMark> bar)
        {
            var value = Math.Abs(bar.Element.Quaternion.GetLeftVector().DotProduct(new Point3D(0, 0, 1)));
            // A left vector along Z, within 1e-3, uses the column canvas; a horizontal one uses
            // the beam canvas; a bar in between is drawn by neither.
            if ( Math.Abs(value - 1) < Math.Pow(10, -3))
            {
                // Fictitious bars need their own mark type, so the definition is cast to match
                // before drawing.
                if (bar.Mark.Type == ElementType.FictitiousBar)
                {
                    pdfCanvasColumns.AddFictiousBarToCanvas(bar.CastElementDefinition<IFictitiousBarMark>(), (StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations));
                }
                else
                {
                    pdfCanvasColumns.AddBarToCanvas(bar.CastElementDefinition<IBarMark>(), (StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations));
                }
            }
            if ( value < Math.Pow(10, -3))
            {
                if (bar.Mark.Type == ElementType.FictitiousBar)
                {
                    pdfCanvasBeams.AddFictiousBarToCanvas(bar.CastElementDefinition<IFictitiousBarMark>(), (StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations));
                }
                else
                {
                    pdfCanvasBeams.AddBarToCanvas(bar.CastElementDefinition<IBarMark>(), (StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations));
                }
            }
        }

        protected abstract void SkipCell();
        
        protected void AddLoadCombinationCellValue(List<IFEMResult> resultsOnElement,ForceType forceType,
            bool isTensionAllowed, bool isCompressionAllowed, Color color)
        {
            // MaxBy takes the first of several ties, so resultsOnElement must not be
            // empty or MaxBy throws.
            var lcMax = resultsOnElement
                .MaxBy(femResult => femResult.AbsMax(forceType,isTensionAllowed, isCompressionAllowed));
           
            // The winning result is asked again with the same flags, so the printed force is
            // exactly the value that won the comparison.
            var force = lcMax.AbsMax(forceType, isTensionAllowed, isCompressionAllowed);
            
            // The cell shows the force rounded to whole units, such as 12.6 shown as 13.
            var toolTip = Table.AddCell(force.Round(0));
            // The name of the load combination shows only above 0.01 in magnitude, so a force of
            // 0.004 prints as 0 with no tooltip.
            if ( Math.Pow(10, -2) < Math.Abs(force))
            {
                toolTip.Action.ToolTip(unitOfWork.LoadCombinationRepository.Get(lcMax.LoadCombinationGuid).Name);
            }

            toolTip.Color(color).Build();
        }

        /// <summary>
        /// Left to subclasses, which know which forces each bar's row shows.
        /// </summary>
        protected abstract void AddForceValues(Guid elementGuid);
    }
}
