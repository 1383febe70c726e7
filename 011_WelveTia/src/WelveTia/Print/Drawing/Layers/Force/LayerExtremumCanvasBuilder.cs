/*
 * Adds a heading and three mutually exclusive toggle buttons to the current PDF canvas, for
 * minimum, maximum and absolute-maximum values, each bound to its own layer. Build must run first
 * because it fetches the canvas that Header and the three layer declarations write to. Every
 * element is placed relative to the one before it, so the call order in Build sets the layout of
 * the column. Each button hides the other two layers and shows their EyeSlashed companions, so
 * choosing one extremum turns the others off. The absolute-maximum layer is the only one of the
 * three not marked HideInView.
 */
using Common.ExtensionMethods;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Math;
using Domain.Services.Enum;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;

namespace WelveTia.Print.Drawing.Layers.Force
{
  public class LayerExtremumCanvasBuilder : ICanvasToggleButtonBuilder
  {
    private readonly IPdfBuilder pdfBuilder;
    private ICanvasBuilderFacade canvas;

    private readonly MathLanguage mathLanguage = new MathLanguage();
    /// <summary>
    /// Layer names are the enum member names, so ExtremumType.Minimum gives "Minimum", and the
    /// companion shown when that layer is hidden is then "MinimumEyeSlashed".
    /// </summary>
    private readonly string layerNameMinimum;
    private readonly string layerNameMaximum;
    private readonly string layerNameAbsoluteMaximum;

    public LayerExtremumCanvasBuilder(IPdfBuilder pdfBuilder)
    {
      this.pdfBuilder = pdfBuilder;
      this.layerNameMinimum = ExtremumType.Minimum.ToString();
      this.layerNameMaximum = ExtremumType.Maximum.ToString();
      this.layerNameAbsoluteMaximum = ExtremumType.MaximumAbsolute.ToString();
    }

    public ICanvasToggleButtonBuilder Build()
    {
      this.canvas = this.pdfBuilder.ContinueCanvas();

      this.Header();
      this.MinimumButton();
      this.MaximumButton();
      this.AbsoluteMaximumButton();

      return this;
    }

    private void Header()
    {
      // The heading holds three expressions separated by slashes, each an extremum label followed
      // by a math-formatted x in parentheses, with the last one nested as the Max label around the
      // Abs label around x.
      this.canvas.AddText().InsertionPoint().RelativeToLast().Offset(0, -2).RectanglePosition(LocationRectangle.CenterTop)
        .Append(this.mathLanguage.Min.UppercaseFirst() + "(").AppendMath("x").Append(") / ")
        .Append(this.mathLanguage.Max.UppercaseFirst() + "(").AppendMath("x").Append(") / ")
        .Append(this.mathLanguage.Max.UppercaseFirst() + "(").Append(this.mathLanguage.Abs.UppercaseFirst() + "(").AppendMath("x").Append("))")
        .VerticalAlignment(VerticalAlignment.Middle).TextStyle.Size(16).Return().Build();
    }

    private void MinimumButton()
    {
      this.canvas.Layer.Name(this.layerNameMinimum).HideInLayers().HideInView().Build();

      // Clicking hides the maximum and absolute-maximum layers and shows their EyeSlashed layers;
      // the other two buttons mirror this, each keeping only its own layer.
      this.pdfBuilder.ContinueCanvas().AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.CenterTop).VerticalAlignment(VerticalAlignment.Middle).Description(this.mathLanguage.Minimum.UppercaseFirst()).AddToLayer(this.layerNameMinimum).VisibleStyle.Color(Color.Green).Return().AddLayerToHide(this.layerNameMaximum).AddLayerToHide(this.layerNameAbsoluteMaximum).AddLayerToShowOnHide(this.layerNameMaximum + "EyeSlashed").AddLayerToShowOnHide(this.layerNameAbsoluteMaximum + "EyeSlashed").Build();
    }

    private void MaximumButton()
    {
      this.canvas.Layer.Name(this.layerNameMaximum).HideInLayers().HideInView().Build();

      this.pdfBuilder.ContinueCanvas().AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.CenterTop).VerticalAlignment(VerticalAlignment.Middle).Description(this.mathLanguage.Maximum.UppercaseFirst()).VisibleStyle.Color(Color.Green).Return().AddToLayer(this.layerNameMaximum).AddLayerToHide(this.layerNameMinimum).AddLayerToHide(this.layerNameAbsoluteMaximum).AddLayerToShowOnHide(this.layerNameMinimum + "EyeSlashed").AddLayerToShowOnHide(this.layerNameAbsoluteMaximum + "EyeSlashed").Build();
    }

    private void AbsoluteMaximumButton()
    {
      this.canvas.Layer.Name(this.layerNameAbsoluteMaximum).HideInLayers().Build();

      this.pdfBuilder.ContinueCanvas().AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, -0.5).RectanglePosition(LocationRectangle.CenterTop).VerticalAlignment(VerticalAlignment.Middle).Description(this.mathLanguage.Absolute.UppercaseFirst() + " " + this.mathLanguage.Maximum).VisibleStyle.Color(Color.Green).Return().AddToLayer(this.layerNameAbsoluteMaximum).AddLayerToHide(this.layerNameMinimum).AddLayerToHide(this.layerNameMaximum).AddLayerToShowOnHide(this.layerNameMinimum + "EyeSlashed").AddLayerToShowOnHide(this.layerNameMaximum + "EyeSlashed").Build();
    }
  }
}
