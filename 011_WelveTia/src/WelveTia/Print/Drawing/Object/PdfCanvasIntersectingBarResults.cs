/*
 * Draws the forces and moments found where bars meet shells onto the PDF canvas as point-load
 * symbols, either for the load combination the selector already holds or for each combination
 * returned by GetAllCalculatedToPrint in turn. For each combination it fetches the bar-shell
 * results of the selected bars and hands each non-zero force and moment to PdfCanvasPointLoad on
 * layers named from the combination Guid string. It then adds layer memberships that tie those
 * layers to the shared "PointLoads" or "Moments" layer and to "ForceValues". The Guid string field
 * is shared state; empty means single-combination mode, with unprefixed layer names.
 */
using System;
using System.Linq;
using Common.Geometry;
using FluentPDF.File;
using WelveTia.Print.Drawing.Object.Load.Point;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;

namespace WelveTia.Print.Drawing.Object
{
    public class PdfCanvasIntersectingBarResults : IPrintLoadCombination<PdfCanvasIntersectingBarResults>, Common.Interfaces.Common.IClear<PdfCanvasIntersectingBarResults>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
        private string layerName;
        /// <summary>
        /// Prefix for every layer name this class builds; Clear sets it to "", and
        /// AllLoadCombinations sets it to the current combination's Guid.
        /// </summary>
        private string loadCombinationGuidString;

        public PdfCanvasIntersectingBarResults(IPdfBuilder pdfBuilder,
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService, 
            IBuildingSelector buildingSelector, PdfCanvasPointLoad pdfCanvasPointLoad)
        {
            this.pdfBuilder = pdfBuilder;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
        }

        /// <summary>
        /// The selector is switched to each combination before drawing because the result filter
        /// compares against the selector's current combination.
        /// </summary>
        public void AllLoadCombinations()
        {
            Clear();
            pdfCanvasPointLoad.Clear();
            foreach (var loadCombination in loadCombinationService.GetAllCalculatedToPrint())
            {
                var guid = loadCombination.Guid;
                loadCombinationGuidString = guid.ToString();
                buildingSelector.Loads.Set.LoadCombination(guid);
                CreateIntersectingBarReactions();
            }
        }

        /// <summary>
        /// Draws for whatever combination the selector already holds; after Clear the empty Guid
        /// string leaves layer names unprefixed.
        /// </summary>
        public void SingleLoadCombination()
        {
            Clear();
            pdfCanvasPointLoad.Clear(); 
            CreateIntersectingBarReactions();
        }

        public PdfCanvasIntersectingBarResults Clear()
        {
            loadCombinationGuidString = "";
            return this;
        }

        private void CreateIntersectingBarReactions()
        {
            // With no shells there is no bar-shell connection to draw, so no reactions or layer
            // memberships are added.
            if (!buildingSelector.Shells().SelectAll().Any())
            {
                return; 
            }
            var bars = buildingSelector.Bars().SelectAll().Select(x => x.Element.Guid);
            // Keeps only results tied to a point connection (non-empty Guid) and belonging to the
            // selector's current combination.
            var barShellResults = unitOfWork.BarShellResultRepository.GetAllConnectedToAny(bars)
                .Where(x =>  x.PointConnectionGuid != Guid.Empty && x.LoadCombinationGuid == buildingSelector.Loads.Get.LoadCombination().Guid);
            foreach (var barShellResult in barShellResults)
            {
                var pointConnection = unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid);
                // The symbol is placed at the first point of the connection.
                var pointConnectionLocation = pointConnection.Points.First();
                CreateReactionOnCanvas(pointConnectionLocation, barShellResult.Force, LoadType.Force);
                CreateReactionOnCanvas(pointConnectionLocation, barShellResult.Moment, LoadType.Moment);
            }

            // Memberships depend on the selector's reaction checks, not on whether the loop above
            // drew anything.
            if (buildingSelector.GetReactions.AnyBarForces())
            {
                layerName = "PointLoads";
                AddLayerMembership();
            }

            if (buildingSelector.GetReactions.AnyBarMoments())
            {
                layerName = "Moments";
                AddLayerMembership();
            }
        }

        private void CreateReactionOnCanvas(Point3D nodeLocation, IForce load, LoadType loadType)
        {
            // A load equal to a default Force is skipped. Otherwise, for example, a force (3, 4,
            // 0) becomes value 5 with direction (0.6, 0.8, 0).
            if (load.Equals(new Force()))
            {
                return;
            }
            var force = new Point3D(load.X, load.Y, load.Z);
            var pointLoad3D = new PointLoad()
            {
                LoadType = loadType,
                Placement = nodeLocation,
                Value = force.GetLength(),
                Direction = force.ConvertToUnitVector()
            };

            // Sets layerName, which the layer names below use; CreateIntersectingBarReactions sets
            // it again before each AddLayerMembership call.
            layerName = (loadType == LoadType.Force ? "PointLoads" : "Moments");
            // Objects go on Guid+layerName and tags on the same name plus "Tags", the names
            // AddLayerMembership joins to shared layers.
            pdfCanvasPointLoad.Create(pointLoad3D, null, loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags", false, false, false, "", "MultiLeaderReactions");
        }

        private void AddLayerMembership()
        {
            // The tag membership is built last, so the combination layer can still be added to it
            // below.
            var layerMembershipBuilder = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                .Name(loadCombinationGuidString + layerName + "Tags")
                .AllOn()
                .AddLayer(layerName)
                .AddLayer("ForceValues");
            // An empty combination Guid string means single-combination mode; then no per-combination
            // layer exists to join and only the tag membership is built.
            if (!string.IsNullOrEmpty(loadCombinationGuidString))
            {
                pdfBuilder.ContinueCanvas().Layer.AddLayerMembership()
                    .Name(loadCombinationGuidString + layerName)
                    .AllOn()
                    .AddLayer(layerName)
                    .AddLayer(loadCombinationGuidString)
                    .Build();
                layerMembershipBuilder.AddLayer(loadCombinationGuidString);
            }

            layerMembershipBuilder.Build();
        }
    }
}
