/*
 * Adds a heading and one toggle button for each load combination type the service reports for
 * printing, each bound to a layer named after the type. MemberShipLayers declares the layers
 * first, leaving only the first one visible in view, and Build then adds the buttons. The two
 * steps query the service separately, so both calls must return the same types for every button's
 * layer to exist. Each button hides every other type's layer, which makes the selection exclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.InversionOfControl.FluentAPI;
using Common.Language.Default;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.Services.LoadCombinations;
using FluentPDF.Canvas;
using FluentPDF.Canvas.Content.ButtonToggle;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Services.EnumConverters.Loads;

namespace WelveTia.Print.Drawing.Layers.Force
{
  public class LayerLoadCombinationTypesBuilder : ICanvasToggleButtonBuilder
  {
    private readonly ILoadCombinationService loadCombinationService;
    private readonly IPdfBuilder pdfBuilder;

    private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
    private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

    public LayerLoadCombinationTypesBuilder(ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder)
    {
      this.loadCombinationService = loadCombinationService;
      this.pdfBuilder = pdfBuilder;
    }

    public ICanvasToggleButtonBuilder Build()
    {
      this.Header();
      this.MemberShipLayers();

      var enabledLoadCombinationTypes = this.loadCombinationService.GetAllLoadCombinationTypesToPrint().ToList();
      var layerNames = enabledLoadCombinationTypes.Select(x => x.ToString()).ToList();

      foreach (LoadCombinationType loadCombinationType in enabledLoadCombinationTypes)
      {
        IButtonBuilder buttonBuilder = this.pdfBuilder.ContinueCanvas().AddHideLayerButton().InsertionPoint().RelativeToLast().Offset(0, 0-0.5).RectanglePosition(LocationRectangle.CenterTop).VerticalAlignment(VerticalAlignment.Middle).Description(this.loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombinationType)).VisibleStyle.Color(Color.Green).Return().AddToLayer(loadCombinationType.ToString());

        // Except yields the distinct names other than the current one; with types A, B and C, the
        // button for A hides B and C and shows BEyeSlashed and CEyeSlashed. With a single type
        // nothing is hidden, and with no types only the heading is drawn.
        List<string> layersToHide = layerNames.Except(new List<string>() {loadCombinationType.ToString()}).ToList();
        
        foreach (string layerToHide in layersToHide)
        {
          buttonBuilder.AddLayerToHide(layerToHide);
          buttonBuilder.AddLayerToShowOnHide(layerToHide + "EyeSlashed");
        }

        buttonBuilder.Build();
      }
      
      return this;
    }

    private void Header()
    {
      // The heading is offset by -2 in y relative to the last element, so it follows whatever the
      // canvas held before Build.
      this.pdfBuilder.ContinueCanvas().AddText().InsertionPoint().RelativeToLast().Offset(0, 0-2).RectanglePosition(LocationRectangle.CenterTop).Append(this.mechanicsLanguage.LoadCombination.UppercaseFirst() + " " + this.defaultLanguage.Type).VerticalAlignment(VerticalAlignment.Middle).TextStyle.Size(16).Return().Build();
    }

    private void MemberShipLayers()
    {
      bool firstLayer = true;
      
      foreach (LoadCombinationType loadCombinationType in this.loadCombinationService.GetAllLoadCombinationTypesToPrint().ToList())
      {
        var layerBuilder = this.pdfBuilder.ContinueCanvas().Layer.Name(loadCombinationType.ToString()).HideInLayers();

        // The flag makes the first type in service order the one layer not hidden in view.
        if (firstLayer)
        {
          firstLayer = false;
        }
        else
        {
          layerBuilder.HideInView();
        }
        
        layerBuilder.Build();
      }
    }
  }
}
