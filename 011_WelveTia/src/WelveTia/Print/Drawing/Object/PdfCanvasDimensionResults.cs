/*
 * Draws edge-connection reactions, both normal and shear, as line loads on the PDF canvas. It
 * works either for the load combination already set in the building selector or for each
 * calculated combination marked for printing. Both entry points call Clear, then draw both kinds.
 * The Guid string of a combination is prefixed to layer names, so each combination gets its own
 * layers and memberships. The shared layerName field is set before the layer helpers read it, and
 * two flags make the base layer of each kind be created once per run.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Interfaces.Common;
using Common.Language.Mechanics;
using Domain.Rotation2D.Reactions;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.Layer;
using FluentPDF.Layer.Membership;
using WelveTia.Print.Drawing.Icons;
using WelveTia.Print.Drawing.Object.Load.Line;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasDimensionResults : IPrintLoadCombination<PdfCanvasDimensionResults>, IClear<PdfCanvasDimensionResults>
    {
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly PdfIcons pdfIcons;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis;
        private readonly PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis;

        private string layerName;
        /// <summary>
        /// Prefix for per-combination layer names; it is empty in single-combination mode, so names
        /// carry no prefix there.
        /// </summary>
        private string loadCombinationGuidString = "";
        /// <summary>
        /// True until the base line-load layer has been created in the current run; Clear sets it
        /// back to true.
        /// </summary>
        private bool addLineLoadLayerButton;
        private bool addShearLoadLayerButton;
        private Guid loadCombinationGuid;

        public PdfCanvasDimensionResults(
            ILoadCombinationService loadCombinationService,
            IBuildingSelector buildingSelector,
            IPdfBuilder pdfBuilder,
            PdfIcons pdfIcons,
            PdfCanvasLoadNormalToAxis pdfCanvasLoadNormalToAxis,
            PdfCanvasLoadParallelToAxis pdfCanvasLoadParallelToAxis
        )
        {
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
            this.pdfIcons = pdfIcons;
            this.pdfCanvasLoadNormalToAxis = pdfCanvasLoadNormalToAxis;
            this.pdfCanvasLoadParallelToAxis = pdfCanvasLoadParallelToAxis;
        }


        /// <summary>
        /// Draws for whatever load combination the selector already has. Clear leaves the Guid
        /// empty, so only the shared tag memberships are built.
        /// </summary>
        public void SingleLoadCombination()
        {
            Clear();

            CreateLoadsNormalToAxis();
            CreateLoadsParallelToAxis();
        }

        public void AllLoadCombinations()
        {
            Clear();
            var allActiveLoadCombinations = loadCombinationService.GetAllCalculatedToPrint();

            foreach (var loadCombination in allActiveLoadCombinations)
            {
                // The Guid fields are set before drawing because the layer helpers read them, and
                // the selector is pointed at this combination before the reaction queries run.
                loadCombinationGuid = loadCombination.Guid;
                loadCombinationGuidString = loadCombinationGuid.ToString();
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);

                CreateLoadsNormalToAxis();
                CreateLoadsParallelToAxis();
            }
        }

        public PdfCanvasDimensionResults Clear()
        {
            addLineLoadLayerButton = true;
            addShearLoadLayerButton = true;
            loadCombinationGuid = Guid.Empty;
            loadCombinationGuidString = "";

            return this;
        }

        private void CreateLoadsNormalToAxis()
        {
            var allReactionsNormalToAxis = buildingSelector.GetReactions.GetAllNormalEdgeConnectionReactions().ToList();

            // With no reactions of this kind, no layer and no membership are created for it.
            if (!allReactionsNormalToAxis.Any())
            {
                return;
            }

            layerName = "Reactions" + mechanicsLanguage.LineLoads.UppercaseFirst();
            AddLineLoadLayers();

            foreach (var result in allReactionsNormalToAxis)
            {
                // A reaction whose start and end points are equal has zero length and is skipped.
                if (!result.GetStartPoint().Equals(result.GetEndPoint()))
                {
                    pdfCanvasLoadNormalToAxis.SetLayer(loadCombinationGuidString + layerName)
                        .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                        .CreateReaction(result);
                }
            }
        }


        private void CreateLoadsParallelToAxis()
        {
            var allReactionsParallelToAxis = buildingSelector.GetReactions.GetAllShearEdgeConnectionReactions().ToList();

            if (!allReactionsParallelToAxis.Any())
            {
                return;
            }

            layerName = "Reactions" + mechanicsLanguage.ShearLoads.UppercaseFirst();
            AddShearLayersButton();

            foreach (var result in allReactionsParallelToAxis)
            {
                if (!result.GetStartPoint().Equals(result.GetEndPoint()))
                {
                    pdfCanvasLoadParallelToAxis.SetLayer(loadCombinationGuidString + layerName)
                        .SetTagLayer(loadCombinationGuidString + layerName + "Tags")
                        .CreateReaction(result);
                }
            }
        }

        /// <summary>
        /// Clear is not called between combinations, so the base layer is created only for the
        /// first combination with reactions of this kind. Later combinations only add memberships.
        /// </summary>
        private void AddLineLoadLayers()
        {
            if (addLineLoadLayerButton)
            {
                CreateLayer();
                addLineLoadLayerButton = false;
            }

            AddLayerMembership();
        }

        private void CreateLayer()
        {
            pdfBuilder.ContinueCanvas()
                .Layer.Name(layerName)
                .HideInLayers()
                .Build();
        }

        private void AddShearLayersButton()
        {
            if (addShearLoadLayerButton)
            {
                CreateLayer();
                addShearLoadLayerButton = false;
            }

            AddLayerMembership();
        }

        private void AddLayerMembership()
        {
            // This tag membership is built last so the combination layer can still be added to it
            // below. With prefix G and layer name L, the result is a membership GLTags over L,
            // ForceValues and G. When a combination is set there is also a membership GL over L
            // and G.
            IAddLayerBuilder layers = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues");

            if (loadCombinationGuid != Guid.Empty)
            {
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(loadCombinationGuidString + layerName)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer(loadCombinationGuidString)
                    .Build();
                layers.AddLayer(loadCombinationGuidString);
            }

            layers.Build();
        }
    }
}
