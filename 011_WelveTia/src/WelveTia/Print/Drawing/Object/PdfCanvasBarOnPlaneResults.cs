/*
 * Draws the support reactions of bars lying on plane elements as point loads on the PDF canvas,
 * and only when the building has shells. Each bar except anchorages has its reactions turned into
 * global points along the bar. At each point a force load and a moment load go to the shared
 * PdfCanvasPointLoad. The layerName field is written just before each load is drawn and is read
 * afterwards by AddTagLayer, so that order must hold.
 */
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Mechanics;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using FluentPDF.File;
using WelveTia.Print.Drawing.Object.Load.Point;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasBarOnPlaneResults
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;

        /// <summary>
        /// Set by CreateReactionOnCanvas for the current load type and read by AddTagLayer, so it
        /// holds the name of the load type drawn last.
        /// </summary>
        private string layerName;

        public PdfCanvasBarOnPlaneResults(
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            PdfCanvasPointLoad pdfCanvasPointLoad
        )
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
        }

        public void CreateBarOnPlaneReactions()
        {
            pdfCanvasPointLoad.Clear();

            // Without any shells, no bar-on-plane reactions are drawn.
            if (!buildingSelector.Shells().SelectAll().Any())
            {
                return;
            }

            pdfCanvasPointLoad.Clear();

            foreach (var bar in buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages())
            {
                CreateBarReactions(bar);
            }
        }

        private void CreateBarReactions(IElementDefinition<IBarLocationMark> bar)
        {
            var placement = bar.Element.Placement;
            // The end point is moved from the element's local frame into global coordinates, so it
            // shares a frame with placement for the direction vector below.
            var endPoint = bar.Mark.Edge.GetEndPoint2D()
                .TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);
            var vectorBar3D = new Point3D(placement, endPoint);
            var unitVector = vectorBar3D.ConvertToUnitVector();

            foreach (var reaction in buildingSelector.GetReactions.GetBarOnPlaneReactions(bar))
            {
                // Reaction.Placement is used as a distance along the bar: with unit vector (1,0,0)
                // and Placement 1.5, the node lands at placement plus (1.5,0,0).
                var nodePlacement = placement.DeepCopy().Add(unitVector.DeepCopy().Scale(reaction.Placement));
                var referenceName = buildingSelector.Bars().GetBarLoadReference(bar.Element.Guid, reaction.Placement);

                // Each reaction yields two loads at the same node with the same reference name,
                // one for its force and one for its moment.
                CreateReactionOnCanvas(nodePlacement, reaction.Force, LoadType.Force, referenceName);
                CreateReactionOnCanvas(nodePlacement, reaction.Moment, LoadType.Moment, referenceName);
            }
        }


        private void CreateReactionOnCanvas(
            Point3D nodeLocation,
            IForce load,
            LoadType loadType,
            string referenceName
        )
        {
            // The load vector is split into magnitude and direction: a force of (3,4,0) gives
            // Value 5 and Direction (0.6,0.8,0).
            var forceVectorNode = load.GetVector3D();
            var pointLoad = new Domain.Models.Dimension.Loads.PointLoad.PointLoad
            {
                LoadType = loadType, Placement = nodeLocation, Value = forceVectorNode.GetLength(),
                Direction = forceVectorNode.ConvertToUnitVector()
            };

            layerName = loadType == LoadType.Force
                ? mechanicsLanguage.PointLoads.UppercaseFirst()
                : mechanicsLanguage.Moments.UppercaseFirst();

            var result = pdfCanvasPointLoad.Create(
                pointLoad,
                referenceName,
                layerName,
                $"{layerName}Tags",
                false,
                false,
                false,
                "",
                "MultiLeaderReactions"
            );

            // The layer button and tag membership are added only after a successful draw and only
            // while no layer of this name exists, so later reactions of the same type reuse them.
            if (result && !pdfBuilder.ContinueCanvas().Layer.Exists(layerName))
            {
                pdfCanvasPointLoad.AddButtonLayer(loadType, layerName);
                AddTagLayer();
            }
        }

        /// <summary>
        /// Groups the tag layer with the current load layer and the ForceValues layer, and relies
        /// on layerName having been set by the caller.
        /// </summary>
        private void AddTagLayer()
        {
            pdfBuilder.ContinueCanvas()
                .Layer.AddLayerMembership()
                .Name($"{layerName}Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues")
                .Build();
        }
    }
}
