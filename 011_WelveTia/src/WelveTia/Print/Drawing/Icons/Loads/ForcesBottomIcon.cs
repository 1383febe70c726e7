/*
 * Builds an icon of a notched filled outline with loads along its bottom edge and stores it under
 * its name reference. GetDefaultIcon reads it back at width 15, height 6 and left margin 1, so
 * AddIconToImageLibrary must run first. Layers are added in order: the filled outline, a thick
 * dark vertical line, two line loads, a point force, then one last filled path.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class ForcesBottomIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public ForcesBottomIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "ForcesBottomIcon";
  }

  public IBlockElement GetDefaultIcon() {
    // The left margin of 1 is the only difference from the plain 15 by 6 size used by the other
    // load icons.
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(15)
      .Margin.SetLeft(1)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The outline is 50 wide and 25 high, with a notch from x=25 to 40 cut up to y=20. This leaves
    // bottom edges only from 0 to 25 and from 40 to 50. The line loads at 15–25 (-2 to -5) and
    // 40–50 (-8 to -10) each sit on one of those segments.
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
      .StartPoint(15, 0)
      .EndPoint(25, 0)
      .StartValue(-2)
      .EndValue(-5)
      .Color(StructureColor.Force)
      .Build()
      .AddStructure.Forces
      .LineLoad()
      .StartPoint(40, 0)
      .EndPoint(50, 0)
      .StartValue(-8)
      .EndValue(-10)
      .Color(StructureColor.Force)
      .Build()
      .AddStructure.Forces
      .PointForce()
      .InsertionPoint(8, 0)
      .Value(100)
      .InsertionPointAtLineEnd(true)
      .Rotate(0.5 * Math.PI)
      .Color(StructureColor.ForceAction)
      .Build()
      .AddShape()
      .MoveTo().RelativeToCanvas().Offset(-1, -1).RectanglePosition(LocationRectangle.LeftBottom)
      .LineTo().RelativeToCanvas().Offset(1, 1).RectanglePosition(LocationRectangle.RightTop).Set().Fill(StructureColor.Fill)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
