/*
 * Describes one edge of an irregular shell hole as an Excel row, so a hole with n edges fills n
 * rows. The constructor copies the shell identity, the edge's rounded start and end points, its
 * edge type and, for circle edges only, its radius. ShellHoles adds the hole number, edge index
 * and winding text afterwards through an object initializer. SetHeaders writes eleven localized
 * captions and uses subscripts in the coordinate headings.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Language.Default;
using Common.Language.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.Excel;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using System;
using Domain.Models.Dimension.GeometryParts;

namespace WelveTia.Excel.Geometry.Objects
{
   public class SpecialHoleExcel
   {
      public Guid ShellGuid { get; set; }
      public string ShellName { get; set; }
      public int HoleNumber { get; set; }
      public int LineIndex { get; set; }

      public string Type { get; set; }
      public double X1 { get; set; }
      public double Y1 { get; set; }

      public double X2 { get; set; }

      public double Y2 { get; set; }
      public double Radius { get; set; }

      public string IsClockWise { get; set; }

      public SpecialHoleExcel()
      {
      }

      public SpecialHoleExcel(IElement element, IEdge edge)
      {
         var start = edge.GetStartPoint2D();
         var end = edge.GetEndPoint2D();

         ShellGuid = element.Guid;
         ShellName = element.Name;
         X1 = start.X.Round(3);
         Y1 = start.Y.Round(3);
         X2 = end.X.Round(3);
         Y2 = end.Y.Round(3);
         Type =  edge.EdgeType.ToString();
         
         // Other edge types leave Radius at 0, the default for double.
         if (edge.EdgeType == EdgeType.Circle)
         {
            Radius = edge.Radius.Round ( 3);
         }
      }

      public int HeaderSize()
      {
         // Eleven public properties, matching header cells 1 to 11.
         return GetType().GetProperties().Length;
      }

      public void SetHeaders(IXLTable table)
      {
         var defaultLanguage = new DefaultLanguage();
         var geometryLanguage = new GeometryLanguage();
         var ElementTypesLanguage = new ElementTypesLanguage();
         var excelLanguage = new ExcelLanguage() ;

         // - Texts.
         table.HeadersRow().Cell(1).Value = ElementTypesLanguage.Shell + " Guid";
         table.HeadersRow().Cell(2).Value = ElementTypesLanguage.Shell + " " + defaultLanguage.Name;
         table.HeadersRow().Cell(3).Value = excelLanguage.HoleNumber;
         table.HeadersRow().Cell(4).Value = excelLanguage.LineIndex;
         table.HeadersRow().Cell(5).Value = defaultLanguage.Type.UppercaseFirst();
         SetSubscriptRowHeader(table,6,"x1");
         SetSubscriptRowHeader(table,7,"y1");
         SetSubscriptRowHeader(table,8,"x2");
         SetSubscriptRowHeader(table,9,"y2");
         // Only the radius and coordinate captions carry a metre unit.
         table.HeadersRow().Cell(10).Value = geometryLanguage.Radius.UppercaseFirst() + " [m]" ;
         table.HeadersRow().Cell(11).Value = geometryLanguage.Direction.UppercaseFirst() ;
      }
      
      /// <summary>
      /// Writes, for example, "x1 [m]" and makes only the character at index 1 subscript.
      /// Substring(1) covers "1 [m]" and is set to subscript, then Substring(2) covers " [m]" and
      /// is set back to baseline. Swapping the two calls would leave the unit subscript as well,
      /// and the heading must have its digit at index 1.
      /// </summary>
      private void SetSubscriptRowHeader(IXLTable table, int columnIndex, string headerPoint)
      {
         var headerCell = table.HeadersRow().Cell(columnIndex);
         headerCell.Value = headerPoint + " [m]" ;
         headerCell.GetRichText().Substring(1).VerticalAlignment = XLFontVerticalTextAlignmentValues.Subscript ;
         headerCell.GetRichText().Substring(2).VerticalAlignment = XLFontVerticalTextAlignmentValues.Baseline;
      }
   }
}
