/*
 * Lets a surface-load plan show one load case at a time through a drop-down. Each load case on the
 * plane gets a layer named by its Guid. A combobox then gets one option per load case, and
 * choosing an option turns that case's layer on and every other case's layer off.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Models.Dimension.LoadCase;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers
{
    public class LoadCaseLayerButtons : IAddLayerButtons
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfStoreySurfaceLoads pdfStoreySurfaceLoads;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        public LoadCaseLayerButtons(IPdfBuilder pdfBuilder, PdfStoreySurfaceLoads pdfStoreySurfaceLoads)
        {
            this.pdfBuilder = pdfBuilder;
            this.pdfStoreySurfaceLoads = pdfStoreySurfaceLoads;
        }

        /// <summary>
        /// Only the load-case plan type gets layers and the combobox; every other type adds
        /// nothing.
        /// </summary>
        public void AddLayerButtons(StoreyFloorPlanEnum type)
        {
            if (type == StoreyFloorPlanEnum.SurfaceLoadPlanLoadCases)
            {
                AddMemberShipLayersAllLoadCases();
                AddLoadCaseComboboxAllLoadCases();
            }
        }

        public void AddMemberShipLayersAllLoadCases()
        {
            // Only the first load case stays visible when the document opens; every later one is
            // hidden. All of them are kept out of the layer panel, so the combobox is the way to
            // switch between them.
            var first = true;
            foreach (var loadCase in pdfStoreySurfaceLoads.LoadCasesOnPlane())
            {
                var layerMembershipName = loadCase.Guid.ToString();
                var layerBuilder = pdfBuilder
                    .ContinueCanvas().Layer
                    .Name(layerMembershipName)
                    .HideInLayers();
                if (!first)
                {
                    layerBuilder.HideInView();
                }
                else
                {
                    first = false;
                }

                layerBuilder.Build();
            }
        }

        public void AddLoadCaseComboboxAllLoadCases()
        {
            var loadCases = pdfStoreySurfaceLoads.LoadCasesOnPlane();
            // Holds every layer name, so each option can switch off all layers except its own.
            var values = loadCases.Select(x => x.Guid.ToString()).ToList();
                        
            // The combobox sits at the canvas's right-bottom corner, 20 units to the side, and
            // keeps its size when the drawing is scaled. With no load cases it has no options.
            var comboBoxBuilder = pdfBuilder.ContinueCanvas().AddComboBox()
                .InsertionPoint().RelativeToCanvas().Offset(20, 0).RectanglePosition(LocationRectangle.RightBottom)
                .DropDown().Header(mechanicsLanguage.LoadCases.UppercaseFirst())
                .VerticalAlignment(VerticalAlignment.Top)
                .MaxNumberVisibleDropDownOption(5).MaxNumberVisibleDropDownOption(20)
                .HorizontalAlignment(HorizontalAlignment.Left).Width(100)
                .Scaling.ExcludeFromGlobalScaling();
            foreach (var loadCase in loadCases)
            {
                var layerMembershipName = loadCase.Guid.ToString();
                comboBoxBuilder.AddOption(loadCase.Name).Action.SetOcgState()
                    .AddOnLayers(layerMembershipName)
                    .AddOffLayers(values.Except(new List<string> {layerMembershipName}).ToList());
            }

            comboBoxBuilder.Build();
        }
    }
}
