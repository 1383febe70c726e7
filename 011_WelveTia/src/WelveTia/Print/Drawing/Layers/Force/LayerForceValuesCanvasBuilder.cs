/*
 * Declares a single ForceValues layer, marked HideInLayers and HideInView, and adds one large
 * toggle button for it with a tag icon and a values description.
 */
using Common.ExtensionMethods;
using Common.InversionOfControl.FluentAPI;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using Common.Language.Default;

namespace WelveTia.Print.Drawing.Layers.Force
{
  public class LayerForceValuesCanvasBuilder : ICanvasToggleButtonBuilder
  {
    private readonly IPdfBuilder pdfBuilder;

    private ICanvasBuilderFacade canvas;

    private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
    
    public LayerForceValuesCanvasBuilder(IPdfBuilder pdfBuilder)
    {
      this.pdfBuilder = pdfBuilder;
    }

    public ICanvasToggleButtonBuilder Build()
    {
      this.canvas = this.pdfBuilder.ContinueCanvas();

      this.ForceValueLayer();
      
      return this;
    }

    private void ForceValueLayer() {
      this.canvas.Layer.Name("ForceValues").HideInLayers().HideInView().Build();

      // Unlike the other builders, this button is added on the stored canvas; 0-5 places it 5
      // lower in y than the previous element, and its 15 by 7 size is excluded from global
      // scaling.
      this.canvas.AddHideLayerButton()
        .InsertionPoint().RelativeToLast().Offset(0, 0-5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Icon(this.pdfBuilder.Add.Images().FontAwesomeSolid().Tags().Build().Build())
        .Width(15)
        .Height(7)
        .Description(this.defaultLanguage.Values.UppercaseFirst())
        .AddToLayer("ForceValues")
        .Scaling.ExcludeFromGlobalScaling().Build();
    }
  }
}
