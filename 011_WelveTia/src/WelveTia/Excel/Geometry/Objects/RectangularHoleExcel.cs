/*
 * Describes one rectangular shell hole as a six-column Excel row built from the contour's 2D
 * bounding box. The minimum corner gives x and y, and the box size gives width and height, each
 * passed through Round(3), next to the owning shell's Guid and name. SetHeaders writes localized
 * captions over the table's generated headers.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.Interfaces.Geometry;
using Common.Language.Default;
using Common.Language.VariableNames;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using System;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;

namespace WelveTia.Excel.Geometry.Objects
{
   public class RectangularHoleExcel
   {
      public Guid ShellGuid { get; set; }
      public string ShellName { get; set; }
      public double X { get; set; }
      public double Y { get; set; }
      public double Width { get; set; }
      public double Height { get; set; }

      public RectangularHoleExcel()
      {
      }

      public RectangularHoleExcel(IElement element, IContour contour)
      {
         // Using the box in place of the hole fits because ShellHoles only sends contours whose
         // own area matches their box area to within 0.001.
         var boundingBox = contour.GetBoundingBox2D();
         
         ShellGuid = element.Guid;
         ShellName = element.Name;
         X = boundingBox.MinimumPoint.X.Round(3);
         Y = boundingBox.MinimumPoint.Y.Round(3);
         Width = boundingBox.Size.X.Round(3);
         Height = boundingBox.Size.Y.Round(3);
      }

      public int HeaderSize()
      {
         // Six public properties give six columns, and SetHeaders fills exactly cells 1 to 6.
         return GetType().GetProperties().Length;
      }

      public void SetHeaders(IXLTable table)
      {
         var defaultLanguage = new DefaultLanguage();
         var ElementTypeLanguage = new ElementTypesLanguage();
         var variableNamesLanguage = new VariableNamesLanguage();

         // - Texts.
         table.HeadersRow().Cell(1).Value = ElementTypeLanguage.Shell + " Guid";
         table.HeadersRow().Cell(2).Value = ElementTypeLanguage.Shell + " " + defaultLanguage.Name;
         table.HeadersRow().Cell(3).Value = "x";
         table.HeadersRow().Cell(4).Value = "y";
         table.HeadersRow().Cell(5).Value = variableNamesLanguage.Width;
         table.HeadersRow().Cell(6).Value = variableNamesLanguage.Height;
      }
   }
}
