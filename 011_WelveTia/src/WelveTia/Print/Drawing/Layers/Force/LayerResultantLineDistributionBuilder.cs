/*
 * Adds a force heading and two independent toggle buttons, resultant in kN and line distribution
 * in kN/m, each on its own layer. Build stores the canvas used for the heading and the layer
 * declarations. The buttons are added through ContinueCanvas and placed relative to the previous
 * element, so they follow the heading in call order. Neither button hides the other's layer, and
 * only the resultant layer is marked HideInView.
 */
using Common.ExtensionMethods;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Mechanics;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;

namespace WelveTia.Print.Drawing.Layers.Force
{
  public class LayerResultantLineDistributionBuilder : ICanvasToggleButtonBuilder
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly PdfIcons pdfIcons;

    private ICanvasBuilderFacade canvas;

    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

    public LayerResultantLineDistributionBuilder(IPdfBuilder pdfBuilder, PdfIcons pdfIcons)
    {
      this.pdfBuilder = pdfBuilder;
      this.pdfIcons = pdfIcons;
    }

    public ICanvasToggleButtonBuilder Build()
    {
      this.canvas = this.pdfBuilder.ContinueCanvas();

      this.Header();
      this.ResultantButton();
      this.LineDistributionButton();

      return this;
    }

    private void Header()
    {
      // No vertical alignment is set here, unlike the headings of the force-type and extremum
      // builders.
      this.canvas
        .AddText()
        .InsertionPoint()
        .RelativeToLast()
        .Offset(0, 0-2)
        .RectanglePosition(LocationRectangle.CenterTop)
        .Append(mechanicsLanguage.Force.UppercaseFirst())
        .TextStyle.Size(16).Return()
        .Build();
    }

    private void ResultantButton()
    {
      this.canvas.Layer.Name("Resultant").HideInLayers().HideInView().Build();

      // The resultant icon is built here as a pink, huge FontAwesome long down arrow with a 0.5
      // margin on every side, rather than taken from PdfIcons like the line-distribution icon.
      var resultantIcon = this.pdfBuilder.Add
        .Images()
        .FontAwesomeSolid()
        .LongArrowAltDown()
        .Color(Color.Pink)
        .Size(FontSize.Huge)
        .Margin.SetAll(0.5)
        .Build()
        .Build();

      this.pdfBuilder.ContinueCanvas()
        .AddHideLayerButton()
        .InsertionPoint()
        .RelativeToLast()
        .Offset(0, 0-0.5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Description(this.mechanicsLanguage.Resultant.UppercaseFirst() + " [kN]")
        .AddToLayer("Resultant")
        .Icon(resultantIcon)
        .Width(3)
        .Height(1.3)
        .Build();
    }
    
    private void LineDistributionButton()
    {
      // Only HideInLayers is set, unlike the resultant layer above.
      this.canvas.Layer.Name("LineDistribution").HideInLayers().Build();
      
      this.pdfBuilder.ContinueCanvas()
        .AddHideLayerButton()
        .InsertionPoint().RelativeToLast().Offset(0, 0 -0.5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Description(this.mechanicsLanguage.LineDistribution.UppercaseFirst() + " [kN/m]")
        .AddToLayer("LineDistribution")
        .Icon(this.pdfIcons.LineLoadIcon.GetNameReference())
        .Width(3)
        .Height(1.3)
        .Build();
    }
  }
}
