/*
 * Draws the force and moment point loads of the building onto the PDF canvas. Create draws them
 * for the combination already selected. AllLoadCombinations instead switches the selector to each
 * printable combination in turn and draws once per combination. Both paths filter the selector's
 * point loads by LoadType, set the shared layerName and register layer memberships. Each load is
 * then handed to PdfCanvasPointLoad with layer names prefixed by loadCombinationGuidString. Create
 * does not reset the guid fields, so call Clear first to draw without a combination prefix.
 */
using System;
using System.Linq;
using WelveTia.Print.Drawing.Object.Load.Point;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.File;
using FluentPDF.Layer.Membership;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasPointLoads : Common.Interfaces.Common.IClear<PdfCanvasPointLoads>
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;

        /// <summary>
        /// An empty prefix gives plain layer names such as "PointLoads" and "PointLoadsTags".
        /// </summary>
        private string loadCombinationGuidString = "";
        private string layerName;
        private Guid loadCombinationGuid;

        private bool addPointLoadsButton;
        private bool addMomentLoadsButton;

        public PdfCanvasPointLoads(ILoadCombinationService loadCombinationService, IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            PdfCanvasPointLoad pdfCanvasPointLoad)
        {
            this.loadCombinationService = loadCombinationService;
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
        }

        public void Create()
        {
            pdfCanvasPointLoad.Clear();
            CreatePointLoads();
            CreateMomentLoads();
        }

        public void AllLoadCombinations()
        {
            pdfCanvasPointLoad.Clear();
            Clear();
            // For a combination whose guid string is G, forces go to layer "GPointLoads" with tags
            // on "GPointLoadsTags", and moments go to "GMoments" and "GMomentsTags".
            foreach (ILoadCombination loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                // The selector must be switched before CreatePointLoads runs, because the loads
                // and their references are read through it for the current combination.
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
                CreatePointLoads();
                CreateMomentLoads();
            }
        }

        private void CreatePointLoads()
        {
            var pointLoads = buildingSelector.Loads.Get.PointLoads()
                .Where(x => x.LoadType == LoadType.Force).ToList();
            // layerName is set before the empty check, because AddLayerMembership reads it from
            // the field rather than from a parameter.
            layerName = "PointLoads";

            // With no force loads, no layer membership is registered and nothing is drawn.
            if (!pointLoads.Any()) return;

            AddPointLoadLayers();
            foreach (IPointLoad pointLoad in pointLoads)
            {
                pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Loads.Get.GetPointLoadReference(pointLoad),
                    loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags",
                    false, false, false, "", "MultiLeaderForces");
            }
        }

        private void CreateMomentLoads()
        {
            var momentLoads = buildingSelector.Loads.Get.PointLoads()
                .Where(x => x.LoadType == LoadType.Moment).ToList();
            layerName = "Moments";

            // With no moment loads, no layer membership is registered and nothing is drawn.
            if (!momentLoads.Any()) return;

            AddMomentLoadLayers();
            foreach (IPointLoad pointLoad in momentLoads)
            {
                pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Loads.Get.GetPointLoadReference(pointLoad),
                    loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags",
                    false, false, false, "", "MultiLeaderForces");
            }
        }

        private void AddPointLoadLayers()
        {
            if (addPointLoadsButton)
            {
                addPointLoadsButton = false;
            }

            AddLayerMembership();
        }

        private void AddMomentLoadLayers()
        {
            if (addMomentLoadsButton)
            {
                addMomentLoadsButton = false;
            }

            AddLayerMembership();
        }

        private void AddLayerMembership()
        {
            if (loadCombinationGuid != Guid.Empty)
            {
                loadCombinationGuidString = loadCombinationGuid.ToString();
            }

            // The tag membership is AllOn, so tags show only while layerName, "ForceValues" and
            // (below) the combination layer are all visible.
            IAddLayerBuilder addLayerBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags").AllOn().AddLayer(layerName).AddLayer("ForceValues");

            // With Guid.Empty (after Clear) only the tag membership is built, with no
            // per-combination membership.
            if (loadCombinationGuid != Guid.Empty)
            {
                // string.Format of a Guid uses the same default format as ToString, so this name
                // equals the loadCombinationGuidString + layerName used for drawing.
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(string.Format("{0}{1}", loadCombinationGuid, layerName)).AllOn().AddLayer(layerName)
                    .AddLayer(loadCombinationGuidString).Build();
                addLayerBuilder.AddLayer(loadCombinationGuidString);
            }

            addLayerBuilder.Build();
        }

        /// <summary>
        /// Resets to the no-combination state and re-arms both flags. It returns this so calls can
        /// be chained.
        /// </summary>
        public PdfCanvasPointLoads Clear()
        {
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";
            addPointLoadsButton = true;
            addMomentLoadsButton = true;

            return this;
        }
    }
}
