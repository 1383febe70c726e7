/*
 * Draws a clockwise point-moment icon plus two shapes placed relative to it, and stores the result
 * under its name reference. GetDefaultIcon reads it back at width 10 and height 6, so storing must
 * come first.
 */
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons.Loads;

public class PointMomentIcon : IPdfIcon {
  private readonly IPdfBuilder pdfBuilder;

  public PointMomentIcon(IPdfBuilder pdfBuilder) {
    this.pdfBuilder = pdfBuilder;
  }

  /// <summary>
  /// This string differs from the class name. Both storing and reading go through this method, so
  /// they stay matched, but any other lookup of this image must use this exact string.
  /// </summary>
  public string GetNameReference() {
    return "MomentLoadIcon";
  }

  public IBlockElement GetDefaultIcon() {
    return pdfBuilder.Add.Images().ImageFromStream().ReadCanvas(GetNameReference())
      .Height(6)
      .Width(10)
      .Build()
      .Build();
  }

  public void AddIconToImageLibrary() {
    // SetBuildReference("Moment") names the moment so the next two shapes can be positioned
    // against its rectangle. The text must match the RelativeToBuildReference arguments. One shape
    // starts 2,2 from the moment's right-middle, the other -2,-2 from its left-bottom. Each has
    // only a MoveTo and is stroked in the fill colour.
    pdfBuilder.Add.Canvas()
      .HereAt(0)
      .AddStructure.Forces
      .PointMoment()
      .InsertionPoint(0, 0)
      .ClockWise()
      .Value(10)
      .Color(StructureColor.ForceAction)
      .SetBuildReference("Moment")
      .Build()
      .AddShape()
      .MoveTo().RelativeToBuildReference("Moment").Offset(2, 2).RectanglePosition(LocationRectangle.RightMiddle)
      .Set()
      .Stroke(StructureColor.Fill)
      .Build()
      .AddShape()
      .MoveTo().RelativeToBuildReference("Moment").Offset(-2, -2).RectanglePosition(LocationRectangle.LeftBottom)
      .Set()
      .Stroke(StructureColor.Fill)
      .Build()
      .StoreAsImage(GetNameReference());
  }
}
