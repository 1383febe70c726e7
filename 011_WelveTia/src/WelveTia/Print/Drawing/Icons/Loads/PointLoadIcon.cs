/*
 * Draws a single point force and stores it under its name reference. GetDefaultIcon reads it back
 * at width 10 and height 6, so AddIconToImageLibrary must run first.
 */
using System;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class PointLoadIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public PointLoadIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "PointLoadIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(10)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The only element is one point force at the origin, with value 10, rotated by π (a half
    // turn), in the action colour. No shape is added.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.Forces
      .PointForce()
      .InsertionPoint(0, 0)
      .Value(10)
      .Rotate(Math.PI)
      .Color(StructureColor.ForceAction)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
