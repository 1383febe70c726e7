/*
 * Adds the PDF layers and combo box that let a reader switch between calculated load combinations
 * on one page. AddMemberShipLayersAllLoadCombinationsToPrint creates one layer per calculated
 * combination, named by its Guid string, with only the first visible.
 * AddLoadCombinationsComboboxAllLoadCombinationsToPrint then builds a dropdown whose options turn
 * that combination's layer on and every other such layer off. Options and layers are linked only
 * by the shared Guid.ToString() names, so both steps must name layers the same way. The load
 * combination types page is delegated to LayerLoadCombinationTypesBuilder instead.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.Services.LoadCombinations;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Layers.Force;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Services.EnumConverters.Loads;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class LoadCombinationLayerButtons : IAddLayerButtons
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public LoadCombinationLayerButtons(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService,
            LayerLoadCombinationTypesBuilder layerLoadCombinationTypesBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.layerLoadCombinationTypesBuilder = layerLoadCombinationTypesBuilder;
        }

        public void AddLayerButtons(StoreyFloorPlanEnum type)
        {
            // Page types not listed here add nothing from this class.
            switch (type)
            {
                case StoreyFloorPlanEnum.AllLoadCombinationOnPage:
                case StoreyFloorPlanEnum.SurfaceLoadPlanLoadCombinations:
                    AddMemberShipLayersAllLoadCombinationsToPrint();
                    AddLoadCombinationsComboboxAllLoadCombinationsToPrint();
                    break;

                case StoreyFloorPlanEnum.MaximumValueLoadCombinationTypesOnPage:
                    layerLoadCombinationTypesBuilder.Build();
                    break;
            }
        }

        /// <summary>
        /// Layers are read from GetAllCalculatedToPrint, the same source used for the off-list in
        /// AddLoadCombinationsToComboBox. If that list is empty, no layers are created.
        /// </summary>
        public void AddMemberShipLayersAllLoadCombinationsToPrint()
        {
            // Only the first combination's layer starts visible, so the page opens showing exactly
            // one combination. The later layers are hidden until an option in the combo box
            // switches them on.
            var isFirstLayer = true;
            var calculatedLoadCombinations = loadCombinationService.GetAllCalculatedToPrint();
            foreach (var loadCombination in calculatedLoadCombinations.ToList())
            {
                var layer = loadCombination.Guid.ToString();
                // HideInLayers keeps the layer out of the viewer's layer list, which leaves the
                // combo box as the only switch.
                var layerBuilder = pdfBuilder.ContinueCanvas().Layer.Name(layer).HideInLayers();
                if (isFirstLayer)
                {
                    isFirstLayer = false;
                }
                else
                {
                    layerBuilder.HideInView();
                }
                layerBuilder.Build();
            }
        }

        public void AddLoadCombinationsComboboxAllLoadCombinationsToPrint()
        {
            // The dropdown sits at canvas offset (20, 0), to the right of the headings that
            // UpDownLayerButtons places at 15 and TopBottomLayerButtons at 8 on the
            // all-combinations page. It shows between 5 and 15 options and is excluded from global
            // scaling.
            var dropdown = pdfBuilder
                .ContinueCanvas()
                .AddComboBox()
                .InsertionPoint().RelativeToCanvas().Offset(20, 0)
                .RectanglePosition(LocationRectangle.LeftTop)
                .DropDown().Header(mechanicsLanguage.LoadCombinations.UppercaseFirst())
                .VerticalAlignment(VerticalAlignment.Middle)
                .MinimumNumberVisibleDropDownOption(5)
                .MaxNumberVisibleDropDownOption(15)
                .HorizontalAlignment(HorizontalAlignment.Center).Width(100)
                .Scaling.ExcludeFromGlobalScaling();

            AddLoadCombinationsToComboBox(dropdown);

            dropdown.Build();
        }

        /// <summary>
        /// Options are grouped under one subheader per load combination type. Each option first
        /// runs a JavaScript ClearExcel action, then sets optional content state: its own layer on,
        /// every other calculated layer and any otherOffLayers off. For example, with layers A, B
        /// and C plus an extra X, choosing B turns B on and A, C and X off.
        /// </summary>
        public void AddLoadCombinationsToComboBox(FluentPDF.Canvas.Content.ComboBox.IComboBoxBuilder dropdown, List<string> otherOffLayers = null)
        {
            // The names are taken from the calculated combinations, so a layer can only be turned
            // off if it was created by AddMemberShipLayersAllLoadCombinationsToPrint.
            var allLayers = loadCombinationService.GetAllCalculatedToPrint().ToList().Select(x => x.Guid.ToString()).ToList();
            if (otherOffLayers != null)
            {
                allLayers.AddRange(otherOffLayers);
            }

            var converter = new LoadCombinationStringConverter();

            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                var options = dropdown.AddSubHeader(converter.GetLoadCombinationTypeName(loadCombinationType));
                FluentPDF.Canvas.Content.ComboBox.SubHeader.IComboBoxSubHeaderOpenBuilder lastOption = null;
                foreach (var loadCombination in loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType))
                {
                    var currentLayer = loadCombination.Guid.ToString();
                    lastOption = options
                        .AddOption(loadCombination.NameId())
                        .Action.JavaScript().ClearExcel()
                        .Build()
                        .Action.SetOcgState().AddOnLayers(currentLayer).AddOffLayers(allLayers.Except(new List<string> { currentLayer }).ToList()).Build()
                        .Build();
                }

                // The subheader is closed through the builder returned by its last option. When a
                // type has no combinations, lastOption stays null and BuildSubHeader is not
                // called.
                lastOption?.BuildSubHeader();
            }

            dropdown.Build();
        }
    }
}
