/*
 * Draws a constant line-moment icon with an end mark and stores it under its name reference.
 * GetDefaultIcon reads it back at width 15 and height 6, so storing must happen first.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class LineMomentLoadIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public LineMomentLoadIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "LineMomentLoadIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(15)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // Start and end values are both 10, so the moment is constant from x=0 to 20. No colour is set
    // on it, unlike the other load icons. The short stroke at x=20, from y=-2 to 2, marks the end
    // of the moment.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.Forces
      .LineMoment()
      .StartPoint(0, 0)
      .EndPoint(20, 0)
      .StartValue(10)
      .EndValue(10)
      .Build()
      .AddShape()
      .MoveTo(20, -2)
      .LineTo(20, 2)
      .Set()
      .Stroke(StructureColor.Line)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
