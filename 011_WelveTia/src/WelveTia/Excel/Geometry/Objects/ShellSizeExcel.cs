/*
 * Describes one shell's outer size as an Excel row: Guid, name, the width and height of the
 * geometry's 2D bounding box, and the geometry's own area, each passed through Round(3).
 * ShellSizes builds one instance per shell and uses SetHeaders to put localized captions on its
 * six columns.
 */
using ClosedXML.Excel;
using Common.Language.Default;
using Common.Language.VariableNames;
using Common.ExtensionMethods;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using System;
using Common.Interfaces.Geometry;

namespace WelveTia.Excel.Geometry.Objects
{
   public class ShellSizeExcel
   {
      public Guid ShellGuid { get; set; }
      public string ShellName { get; set; }
      public string Type { get; set; }
      public double Width { get; set; }
      public double Height { get; set; }
      public double Area { get; set; }

      public ShellSizeExcel()
      {
      }

      public ShellSizeExcel(IElementDefinition<ICoverMark> shell)
      {
         var nameObj = shell.Element.Name;
         // Width and height come from the bounding box, not the outline. For an L-shaped shell
         // inside a 4 by 3 box, the row shows 4 and 3 while the area below stays under 12.
         var size = shell.Mark.Geometry.GetBoundingBox2D().Size;

         ShellGuid = shell.Element.Guid;
         ShellName = nameObj;
         Width = size.X.Round(3);
         Height = size.Y.Round(3);
         Area = shell.Mark.Geometry.Area().Round(3) ;

      }

      public int HeaderSize()
      {
         // Six public properties, matching header cells 1 to 6.
         return GetType().GetProperties().Length;
      }

      public void SetHeaders(IXLTable table)
      {
         var defaultLanguage = new DefaultLanguage();
         var elementTypesLanguage = new ElementTypesLanguage();
         var variableNamesLanguage = new VariableNamesLanguage();

         // - Texts.
         table.HeadersRow().Cell(1).Value = elementTypesLanguage.Shell + " Guid";
         table.HeadersRow().Cell(2).Value = elementTypesLanguage.Shell + " " + defaultLanguage.Name;
         table.HeadersRow().Cell(3).Value = defaultLanguage.Type.UppercaseFirst();
         table.HeadersRow().Cell(4).Value = variableNamesLanguage.Width;
         table.HeadersRow().Cell(5).Value = variableNamesLanguage.Height;
         table.HeadersRow().Cell(6).Value = variableNamesLanguage.Area;
      }
   }
}
