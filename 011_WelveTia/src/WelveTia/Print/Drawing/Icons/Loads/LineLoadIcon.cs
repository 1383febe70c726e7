/*
 * Draws a line-load icon whose values rise from 10 to 20 over a baseline, and stores it under its
 * name reference. GetDefaultIcon reads it back at width 10 and height 6, so AddIconToImageLibrary
 * must run first.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class LineLoadIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public LineLoadIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "LineLoadIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(10)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The load spans x=1 to 19, while the baseline at y=-3 spans 0 to 20, reaching one unit past
    // each end of the load.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.Forces
      .LineLoad()
      .StartPoint(1, 0)
      .EndPoint(19, 0)
      .StartValue(10)
      .EndValue(20)
      .Color(StructureColor.Force)
      .Build()
      .AddShape()
      .MoveTo(0, -3)
      .LineTo(20, -3)
      .Set()
      .Stroke(StructureColor.Line)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
