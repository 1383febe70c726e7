/*
 * Writes the holes of a set of shells to a worksheet as up to three tables placed side by side:
 * rectangular holes, circular holes, and irregular holes listed edge by edge. AddToWorkSheet first
 * sorts every hole contour of every shell into three lists. It then writes each non-empty list as
 * a titled table and moves the column cursor past it. The sorting helpers share state through
 * fields (the current shell, its running hole number and the edge index), so they depend on being
 * called from the loops in AddAllShellHoles.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Geometry;
using Domain.Language.Excel;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using WelveTia.Excel.Geometry.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;

namespace WelveTia.Excel.Geometry
{
   public class ShellHoles : IWorkSheetBuilder
   {
      private readonly IElementJoinedMarkService elementJoinedMarkService;
      private IElementDefinition<ICoverMark> shell;
      private IList<SpecialHoleExcel> specialHoles;
      private IList<CircularHoleExcel> circularHoles; 
      private IList<RectangularHoleExcel> rectangularHoles;
      private int holeNumber;
      private int lineIndex;
      private int rowIndex;
      private int columnIndex;

      private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
      private readonly ExcelLanguage excelLanguage = new ExcelLanguage();
      
      public ShellHoles(IElementJoinedMarkService elementJoinedMarkService)
      {
         this.elementJoinedMarkService = elementJoinedMarkService;
      }

      /// <summary>
      /// The cursors and lists are reset on each call, so one instance can serve several
      /// worksheets. The row stays fixed while the column advances.
      /// </summary>
      public void AddToWorkSheet(IXLWorksheet ws, int inputRowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids)
      {
         rowIndex = inputRowIndex;
         columnIndex = inputColumnIndex;
         circularHoles = new List<CircularHoleExcel>();
         rectangularHoles = new List<RectangularHoleExcel>();
         specialHoles = new List<SpecialHoleExcel>();
         
         AddAllShellHoles(shellGuids);
         
         // Tables are placed in this order, and an empty list writes nothing and takes no columns.
         // Each table advances the column by its width plus one blank column. With a start column
         // of 1, rectangles use columns 1 to 6, circles use 8 to 12, and irregular holes start at
         // 14.
         AddRectangularHoles( ws);
         AddCircularHoles(ws);
         AddSpecialHoles(ws);

         ws.Columns().AdjustToContents();
      }

      private void AddRectangularHoles(IXLWorksheet ws)
      {
         if (rectangularHoles.Any())
         {
            RectangularHoleExcel rectangularHoleExcel = new RectangularHoleExcel();
            int headerSize = rectangularHoleExcel.HeaderSize() ;

            ws.Cell(rowIndex, columnIndex).Value = geometryLanguage.Rectangles.UppercaseFirst();
            // The title goes in rowIndex and the table starts one row below it. The title row is
            // merged across the table width and added to the named range Titles. SetHeaders runs
            // after InsertTable so that localized captions replace the property names ClosedXML
            // writes as headers.
            var table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(rectangularHoles, excelLanguage.RectangularHoles) ;
            ws.Range(rowIndex,columnIndex,rowIndex,columnIndex+headerSize-1).Merge().AddToNamed("Titles");
            rectangularHoleExcel.SetHeaders(table);
                        
            columnIndex += headerSize;
            columnIndex += 1;
         }
      }
      
      private void AddCircularHoles(IXLWorksheet ws)
      {
         if (circularHoles.Any())
         {
            CircularHoleExcel circularHoleExcel = new CircularHoleExcel();
            int headerSize = circularHoleExcel.HeaderSize() ;

            ws.Cell(rowIndex, columnIndex).Value = geometryLanguage.Circles.UppercaseFirst();
            var table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(circularHoles, excelLanguage.CircularHoles);
            ws.Range(rowIndex,columnIndex,rowIndex,columnIndex+headerSize-1).Merge().AddToNamed("Titles");
            circularHoleExcel.SetHeaders(table);
                        
            columnIndex += headerSize;
            columnIndex += 1;
         }
      }
      
      private void AddSpecialHoles(IXLWorksheet ws)
      {
         if (specialHoles.Any())
         {
            SpecialHoleExcel specialHoleExcel = new SpecialHoleExcel();
            int headerSize = specialHoleExcel.HeaderSize() ;

            ws.Cell(rowIndex, columnIndex).Value = excelLanguage.SpecialHoles;
            var table = ws.Cell(rowIndex + 1, columnIndex).InsertTable(specialHoles, excelLanguage.SpecialHoles);
            ws.Range(rowIndex,columnIndex,rowIndex,columnIndex+headerSize-1).Merge().AddToNamed("Titles");
            specialHoleExcel.SetHeaders(table);
            
            columnIndex += headerSize;
            columnIndex += 1;
         }
      }

      private void AddAllShellHoles(IEnumerable<Guid> shellGuids)
      {
         foreach (var guid in shellGuids)
         {
            // First throws InvalidOperationException when a Guid matches no shell element.
            shell = elementJoinedMarkService
               .GetShellElements()
               .First(x => x.Element.Guid == guid);
            // Hole numbers restart at 0 for each shell and cover all three kinds of hole. Openings
            // of the outer geometry are counted first, then inner holes, so the numbers in the
            // special-hole rows can skip values.
            holeNumber = 0;
            
            var holeContours = 
               shell.Mark.Geometry.GetOuterGeometryOpeningContours()
               .Concat(shell.Mark.Geometry.Holes);
            
            foreach (var contour in holeContours)
            {
               AddContour(contour);
               holeNumber++;
            }
         }
         
      }

      private void AddContour(IContour contourHole)
      {
         if (contourHole.IsCircle())
         {
            AddCircularHole(contourHole); 
         }
         else 
         {
            // A contour that is not a circle counts as rectangular when its box area and its own
            // area differ by less than 0.001. A 2 by 1 box around a contour of area 2 differs by 0
            // and is rectangular; an L shape of area 1.5 in that box differs by 0.5 and becomes a
            // special hole.
            var boundingBox = contourHole.GetBoundingBox2D() ;
            var areaFromBoundingBoxAndContour = Math.Abs(boundingBox.Size.X * boundingBox.Size.Y - contourHole.Area());
            
            if ( areaFromBoundingBoxAndContour < Math.Pow(10, -3) )
            {
               AddRectangularHole(contourHole);         
            }
            else
            {
               AddSpecialHole(contourHole);        
            }
            
         }
      }

      private void AddRectangularHole(IContour contour)
      {
         rectangularHoles.Add(new RectangularHoleExcel(shell.Element, contour));
      }

      private void AddCircularHole(IContour contour)
      {
         circularHoles.Add(new CircularHoleExcel(shell.Element, contour));
      }

      private void AddSpecialHole(IContour contour)
      {
         var isClockWise = contour.Clockwise();
         // lineIndex restarts at 0 for each special hole and is read by Edge before it is
         // increased, so edges are numbered 0, 1, 2 in contour order. Every edge row of the hole
         // carries the same winding text.
         lineIndex = 0;
               
         foreach (var edge in contour.Edges)
         {
            specialHoles.Add(Edge(edge, isClockWise));
            lineIndex++;
         }
      }

      private SpecialHoleExcel Edge(IEdge edge, bool isClockWise)
      {
         return new SpecialHoleExcel(shell.Element, edge)
            {
               HoleNumber = holeNumber,
               LineIndex = lineIndex,
               IsClockWise = isClockWise ? geometryLanguage.Clockwise.UppercaseFirst() : geometryLanguage.CounterClockwise.UppercaseFirst()
            } ;
      }
   }
}
