/*
 * Builds the top-loaded variant of the bottom forces icon. It uses the same notched outline and
 * dark line, with one line load on the top edge and a point force rotated the opposite way. The
 * result is stored under its name reference and read back at width 15, height 6 and left margin 1,
 * so storing must come first.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class ForcesTopIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public ForcesTopIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "ForcesTopIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(15)
      .Margin.SetLeft(1)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The outline matches ForcesBottomIcon, but here the line load sits on the full top edge, from
    // x=15 to 50 at y=25, rising from 5 to 10. The point force enters at (8, 25), where the dark
    // line meets the top edge, and is rotated by -π/2 instead of +π/2. The final path runs from
    // x=-1 to 51, one unit past each side of the 0–50 outline.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddShape()
      .MoveTo(0, 0)
      .LineTo(0, 25)
      .LineTo(50, 25)
      .LineTo(50, 0).LineTo(40, 0).LineTo(40, 20).LineTo(25, 20).LineTo(25, 0)
      .Close()
      .Set()
      .Fill(StructureColor.StructureFill)
      .Build()
      .AddShape().MoveTo(8, 0).LineTo(8, 25).Set()
      .Stroke(StructureColor.DarkLine).LineWidthMillimeter(1)
      .Build()
      .AddStructure.Forces
      .LineLoad()
      .StartPoint(15, 25)
      .EndPoint(50, 25)
      .StartValue(5)
      .EndValue(10)
      .Color(StructureColor.Force)
      .Build()
      .AddStructure.Forces
      .PointForce()
      .InsertionPoint(8, 25)
      .Value(100)
      .InsertionPointAtLineEnd(true)
      .Rotate(-0.5 * Math.PI)
      .Color(StructureColor.ForceAction)
      .Build()
      .AddShape()
      .MoveTo(-1, 0)
      .LineTo(51, 0).Set().Fill(StructureColor.Fill)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
