/*
 * Draws a line-load icon with a baseline onto a canvas and stores it under its name reference.
 * GetDefaultIcon reads that stored canvas back by the same name, so AddIconToImageLibrary must run
 * first.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class ActionReactionLoadIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public ActionReactionLoadIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  public string GetNameReference() {
    return "ActionReactionLoadIcon";
  }

  public IBlockElement GetDefaultIcon() {
    // Reads the stored canvas back at width 10 and height 8.
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(8)
      .Width(10)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // The load runs from x=1 to 19 with values -3 to 15, so it crosses zero. The start is flagged
    // as tension and drawn in the action colour, the end as compression in the force colour. The
    // baseline at y=-3 spans 0 to 20.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.Forces.LineLoad()
      .StartPoint(1, 0)
      .EndPoint(19, 0)
      .StartValue(-3)
      .EndValue(15)
      .Color(StructureColor.Force)
      .TensionColor(StructureColor.ForceAction)
      .CompressionColor(StructureColor.Force)
      .IsStartValueTension(true)
      .IsEndValueTension(false)
      .AddReactionEqualActionIcon(true)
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
