/*
 * Describes one circular shell hole as a five-column Excel row: the shell's Guid and name, the
 * first point of the contour's first edge, and that edge's radius, with the numbers passed through
 * Round(3). SetHeaders replaces the generated header row with localized captions.
 */
using ClosedXML.Excel;
using Common.Language.Default;
using Common.Language.Geometry;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using System;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;

namespace WelveTia.Excel.Geometry.Objects
{
   public class CircularHoleExcel
   {
      public Guid ShellGuid { get; set; }
      public string ShellName { get; set; }
      public double X { get; set; }
      public double Y { get; set; }
      public double Radius { get; set; }

      public CircularHoleExcel()
      {
      }

      public CircularHoleExcel(IElement element, IContour contour)
      {
         // Only the first edge and its first point are read, so a contour with no edges, or an
         // edge with no points, makes First() throw.
         var edge = contour.Edges.First();
         var startTemp = edge.Points.First();
         
         ShellGuid = element.Guid;
         ShellName = element.Name;
         X = startTemp.X.Round( 3);
         Y = startTemp.Y.Round(3);
         Radius = edge.Radius.Round ( 3);
      }

      public int HeaderSize()
      {
         // Counts the public properties by reflection, five here. The caller uses this count as
         // the table's column width, so it must stay equal to the number of cells written in
         // SetHeaders.
         return GetType().GetProperties().Length;
      }

      public void SetHeaders(IXLTable table)
      {
         var defaultLanguage = new DefaultLanguage();
         
         var geometryLanguage = new GeometryLanguage();
         var ElementTypeLanguage = new ElementTypesLanguage();


         // - Texts.
         table.HeadersRow().Cell(1).Value = ElementTypeLanguage.Shell + " Guid";
         table.HeadersRow().Cell(2).Value = ElementTypeLanguage.Shell + " " + defaultLanguage.Name;
         table.HeadersRow().Cell(3).Value = "x";
         table.HeadersRow().Cell(4).Value = "y";
         table.HeadersRow().Cell(5).Value = geometryLanguage.Radius.UppercaseFirst();
      }
   }
}
