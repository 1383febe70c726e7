/*
 * Draws a dimension-line icon onto a canvas and stores it under its name reference. GetDefaultIcon
 * reads that canvas back at width 15 and height 6, so storing must happen first.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class DimensionLineIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public DimensionLineIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "DimensionLineIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(15)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The dimension line spans x=0 to 1.5. The added shape ends with a stroke at x=1.7 from y=-0.4
    // to 0.4.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.DimensionLine()
      .StartPoint(0, 0)
      .EndPoint(1.5, 0)
      .Build()
      .AddShape().MoveTo(-0.2, -0.4).MoveTo(1.7, -0.4).LineTo(1.7, 0.4).Set()
      .Stroke(StructureColor.Line)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
