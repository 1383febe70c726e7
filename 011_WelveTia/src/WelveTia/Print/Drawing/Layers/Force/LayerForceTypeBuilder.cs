/*
 * Adds a force-type heading and three independent toggle buttons, for normal, shear and moment, to
 * the PDF canvas, each with an icon and its own layer. Build stores the canvas that the heading
 * and the layer declarations use, while each button is added through a fresh ContinueCanvas call.
 * Unlike the extremum and load-combination builders, these buttons hide no other layer, so any mix
 * of the three can be visible, and none of their layers is marked HideInView.
 */
using Common.ExtensionMethods;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Mechanics;
using FluentPDF.Canvas;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Icons;
using Common.Language.Default;

namespace WelveTia.Print.Drawing.Layers.Force
{
  public class LayerForceTypeBuilder : ICanvasToggleButtonBuilder
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly PdfIcons pdfIcons;

    private ICanvasBuilderFacade canvas;
    
    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
    private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

    public LayerForceTypeBuilder(IPdfBuilder pdfBuilder, PdfIcons pdfIcons)
    {
      this.pdfBuilder = pdfBuilder;
      this.pdfIcons = pdfIcons;
    }

    public ICanvasToggleButtonBuilder Build()
    {
      this.canvas = this.pdfBuilder.ContinueCanvas();

      this.Header();
      this.NormalLineLoadButton();
      this.ShearLineLoadButton();
      this.MomentLoadButton();

      return this;
    }

    private void Header()
    {
      // The heading is anchored to the canvas itself rather than to the last element, at an x
      // offset of 6.8 with its bottom centre as the reference, so its place does not depend on
      // what was drawn before.
      this.canvas
        .AddText()
        .InsertionPoint()
        .RelativeToCanvas()
        .Offset(6.8, 0)
        .RectanglePosition(LocationRectangle.CenterBottom)
        .Append(this.mechanicsLanguage.Force.UppercaseFirst() + " " + this.defaultLanguage.Type)
        .VerticalAlignment(VerticalAlignment.Middle)
        .TextStyle.Size(16).Return()
        .Build();
    }

    private void NormalLineLoadButton()
    {
      // The layer name literal must stay identical to the AddToLayer argument below; the same
      // pairing holds for Shear and Moment.
      this.canvas.Layer.Name("Normal").HideInLayers().Build();
      
      this.pdfBuilder.ContinueCanvas()
        .AddHideLayerButton()
        .InsertionPoint().RelativeToLast().Offset(0, 0 -0.5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Description(this.mechanicsLanguage.NormalForce.UppercaseFirst())
        .Icon(this.pdfIcons.LineLoadIcon.GetNameReference())
        .Width(3)
        .Height(1.3)
        .AddToLayer("Normal")
        .Build();
    }
    
    private void ShearLineLoadButton()
    {
      this.canvas.Layer.Name("Shear").HideInLayers().Build();
      
      this.pdfBuilder.ContinueCanvas()
        .AddHideLayerButton()
        .InsertionPoint().RelativeToLast().Offset(0, 0 -0.5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Description(this.mechanicsLanguage.ShearLoad.UppercaseFirst())
        .Icon(this.pdfIcons.ShearLoadIcon.GetNameReference())
        .Width(3)
        .Height(1.3)
        .AddToLayer("Shear")
        .Build();
    }
    
    private void MomentLoadButton()
    {
      this.canvas.Layer.Name("Moment").HideInLayers().Build();
      
      this.pdfBuilder.ContinueCanvas()
        .AddHideLayerButton()
        .InsertionPoint().RelativeToLast().Offset(0, 0 -0.5)
        .RectanglePosition(LocationRectangle.CenterTop)
        .VerticalAlignment(VerticalAlignment.Middle)
        .Description(this.mechanicsLanguage.Moment.UppercaseFirst())
        .Icon(this.pdfIcons.PointMomentIcon.GetNameReference())
        .Width(3)
        .Height(1.3)
        .AddToLayer("Moment")
        .Build();
    }
  }
}
