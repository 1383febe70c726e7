/*
 * Draws compression and tension annotations for every result node of each horizontal bar of the
 * selected plane onto the PDF canvas, grouped into optional layers per load combination type or
 * per single load combination. Both public entry points first store the horizontal bars and the
 * point loads from both point-load repositories on those bars in fields. Then, for each group,
 * they name the layers, register layer memberships and walk the bar results. Layer names live in
 * fields, so DefineLayerNames must run before AddLayerMemberships and before any leader of that
 * group is drawn. Each bar's results are read per combination, corrected by point loads on
 * interior nodes, gathered per node and drawn at the node positions along the bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Loads;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using DataStructureDimension.Enums;
using Domain.Language.ElementTypes;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Storey.Loads.Maximum;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads
{
    public class PdfStoreyCanvasMaximumBeamForces
    {
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly IJoinLoads joinLoads;
        /// <summary>
        /// Set by DefineLayerNames for the current group and read by AddLayerMemberships and
        /// AddForceConnectionPoint, so they always refer to the group being processed.
        /// </summary>
        private string compressionLayerName;
        private string tensionLayerName;
        /// <summary>
        /// Holds loads from both point-load repositories for all horizontal bars; joinLoads narrows
        /// them per combination later.
        /// </summary>
        private List<IPointLoad> pointLoadsOnBars;
        private List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> horizontalBars;
        /// <summary>
        /// Only assigned in CreateBeamForcesAllLoadCombinations; CreateBeamForces leaves whatever
        /// value the field already holds.
        /// </summary>
        private StoreyFloorPlanEnum resultDisplay;

        public PdfStoreyCanvasMaximumBeamForces(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService,
            IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IJoinLoads joinLoads)
        {
            this.pdfBuilder = pdfBuilder;
            this.loadCombinationService = loadCombinationService;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.joinLoads = joinLoads;
        }

        public void CreateBeamForces()
        {
            horizontalBars = HorizontalBars().ToList();
            pointLoadsOnBars = unitOfWork.PointLoadRepository
                .GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)).ToList();
            pointLoadsOnBars.AddRange(unitOfWork.CoverPointLoadRepository
                .GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)));
            // Each combination type forms one group: its layers are named after the type, and all
            // its combinations feed the same per-node entries.
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                DefineLayerNames(loadCombinationType.ToString());

                AddLayerMemberships(loadCombinationType.ToString());

                var loadCombinationGuids = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType)
                    .Select(x => x.Guid).ToList();
                GetRebarResultsInLoadCombinationType(loadCombinationGuids);
            }
        }

        public void CreateBeamForcesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;

            horizontalBars = HorizontalBars().ToList();

            pointLoadsOnBars = unitOfWork.PointLoadRepository
                .GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)).ToList();
            pointLoadsOnBars.AddRange(unitOfWork.CoverPointLoadRepository
                .GetLoadsAssignedToElements(horizontalBars.Select(x => x.Element.Guid)));

            // AllLoadCombinationOnPage draws every calculated combination to print; any other
            // value draws only the currently selected combination.
            var loadCombinations = storeyFloorPlanEnum == StoreyFloorPlanEnum.AllLoadCombinationOnPage
                ? loadCombinationService.GetAllCalculatedToPrint()
                : new List<ILoadCombination>() { buildingSelector.Loads.Get.LoadCombination() };

            foreach (var loadCombination in loadCombinations)
            {
                // Layers are keyed by the combination's Guid text, so each combination gets its
                // own compression and tension layer.
                DefineLayerNames(loadCombination.Guid.ToString());

                AddLayerMemberships(loadCombination.Guid.ToString());

                GetRebarResultsInLoadCombinationType(new List<Guid>()
                    { loadCombination.Guid });
            }
        }


        /// <summary>
        /// A bar counts as horizontal when the Z component of its left vector has magnitude below
        /// 1e-4; for example Z = 0.00005 passes, while Z = 0.001 is excluded.
        /// </summary>
        private IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> HorizontalBars() =>
            buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Where(x =>
                Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < (Math.Pow(10, -4)));

        private void GetRebarResultsInLoadCombinationType(IReadOnlyCollection<Guid> loadCombinationGuids)
        {
            foreach (var bar in horizontalBars)
            {
                // One entry per result node, keyed 0 to n-1 and shared by all combinations in the
                // group, so results from every combination meet in the same entry.
                var storeyBars = new Dictionary<int, BarMaximumForce>();
                var barStart = bar.Element.Placement;

                // The bar's end point in global coordinates, used below to recognise nodes at
                // either end of the bar.
                var barEnd = bar.Mark.Edge.GetEndPoint2D().TransformLocalToGlobal(bar.Element.Quaternion, barStart);
                var rotatedVector = bar.Element.Quaternion.GetLeftVector();
                for (int nodeIndex = 0; nodeIndex < unitOfWork.BarResultRepository.GetNodeCount(bar.Element.Guid); nodeIndex++)
                    storeyBars.Add(nodeIndex, new BarMaximumForce { ElementGuid = bar.Element.Guid });


                foreach (var loadCombinationGuid in loadCombinationGuids)
                {
                    var pointLoads =
                        joinLoads.PointLoads(pointLoadsOnBars, loadCombinationGuid).ToList();

                    var results = unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid,
                        bar.Element.Guid);
                    // Results are matched to node entries by order: the k-th result goes to node
                    // k.
                    var count = 0;
                    foreach (var pointLoad in results)
                    {
                        // The node lies at the start point plus the left vector scaled by the
                        // result's placement; with start (10,4,0), vector (1,0,0) and placement
                        // 2.5 it is (12.5,4,0).
                        var nodeLocation =
                            barStart.DeepCopy().Add(rotatedVector.DeepCopy().Scale(pointLoad.Placement));
                        pointLoad.Rotate(bar.Element.Quaternion);
                        // Point loads are added only at interior nodes; nodes that equal the start
                        // or end exactly receive none.
                        if (!nodeLocation.Equals(barStart)
                            && !nodeLocation.Equals(barEnd))
                            RemovePointLoadsFromLineResult(pointLoad, nodeLocation, pointLoads);
                        // Only the Z component of the rotated and corrected force is recorded,
                        // tagged with its combination.
                        storeyBars[count].AddForce(pointLoad.Force.GetVector3D().Z, loadCombinationGuid);
                        count++;
                    }
                }

                var i = 0;
                // Drawing positions are recomputed from the stored node placements, and i walks
                // the same indices that count filled above.
                foreach (var nodePlacement in unitOfWork.BarResultRepository.GetNodePlacements(bar.Element.Guid))
                {
                    var point = barStart.DeepCopy().Add(rotatedVector.DeepCopy()
                        .Scale(nodePlacement));
                    AddForceConnectionPoint(point, storeyBars[i]);
                    i++;
                }
            }
        }

        private void DefineLayerNames(string loadCombinationName)
        {
            // A group named X yields the layers BXC and BXT.
            compressionLayerName = "B" + loadCombinationName + "C";
            tensionLayerName = "B" + loadCombinationName + "T";
        }

        private void AddForceConnectionPoint(Point3D placement, BarMaximumForce result)
        {
            // The label sits 4 units from the node along the normalised direction (0.3, 1),
            // roughly (1.15, 3.83) away.
            var offset = placement.DeepCopy().Add(new Point2D(0.3, 1).ConvertToUnitVector().Scale(4));
            // A value is drawn only if it exceeds 10 to the minus rounding digits; with 2 digits,
            // 0.005 is skipped and 0.02 is drawn.
            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) <
                result.AbsoluteCompression.Value)
                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(placement.X,
                        placement.Y)
                    .TextLandingPosition(offset.X, offset.Y)
                    .Append("̅ ")
                    .Append(result.AbsoluteCompression.Value)
                    .Action.ToolTip(
                        unitOfWork.LoadCombinationRepository.Get(result.AbsoluteCompression.Guid).Name)
                    .AddToLayer(compressionLayerName).TextStyle
                    .Size(7)
                    .Color(Color.Green)
                    .Return()
                    .Build();
            if (Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()) <
                result.AbsoluteTension.Value)
                pdfBuilder.ContinueCanvas().AddMultiLeader()
                    .ArrowHeadLocation(placement.X,
                        placement.Y)
                    .TextLandingPosition(offset.X, offset.Y)
                    .Append("̈ ")
                    .Append(result.AbsoluteTension.Value)
                    .Action.ToolTip(
                        unitOfWork.LoadCombinationRepository.Get(result.AbsoluteTension.Guid).Name)
                    .AddToLayer(tensionLayerName).TextStyle
                    .Size(7)
                    .Color(Color.Blue)
                    .Return()
                    .Build();
        }

        /// <summary>
        /// Registers two memberships, one each for the compression and tension layers, both AllOn.
        /// Each membership ties its layer to a Compression or Tension layer, the group's layer and
        /// the beams layer.
        /// </summary>
        private void AddLayerMemberships(string loadCombinationName)
        {
            var compression = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(compressionLayerName)
                .AllOn()
                .AddLayer("Compression")
                .AddLayer(loadCombinationName).AddLayer(elementTypesLanguage.Beams);
            var tension = pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(tensionLayerName).AllOn()
                .AddLayer("Tension")
                .AddLayer(loadCombinationName).AddLayer(elementTypesLanguage.Beams);
            // When results are not shown one combination per page, the group layer is added to
            // each membership a second time.
            if (resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
            {
                compression.AddLayer(loadCombinationName);
                tension.AddLayer(loadCombinationName);
            }

            compression.Build();
            tension.Build();
        }

        /// <summary>
        /// Adds the resultant of every Force-type point load placed exactly at nodeLocation to
        /// lineResult's force in place; loads elsewhere or of other types are ignored.
        /// </summary>
        private static void RemovePointLoadsFromLineResult(ILineResult lineResult, Point3D nodeLocation,
            IEnumerable<IPointLoad> pointLoadsOnBar)
        {
            foreach (var pointLoad in pointLoadsOnBar)
            {
                if (nodeLocation.Equals(pointLoad.Placement))
                {
                    var resultant = pointLoad.GetResultantVector();
                    if (pointLoad.LoadType == LoadType.Force)
                    {
                        lineResult.Force.X += resultant.X;
                        lineResult.Force.Y += resultant.Y;
                        lineResult.Force.Z += resultant.Z;
                    }
                }
            }
        }
    }
}
