/*
 * Draws the largest bar reaction forces on a storey floor plan as labelled multileaders in the
 * PDF, grouped either by load combination type or by single load combination. For each bar on the
 * plane, it gathers every reaction for the chosen combinations and turns each reaction's position
 * along the bar into a global point. It merges those points into nodes and folds the compression
 * of every combination into one BarMaximumForce per node. It then draws compression and tension
 * labels. The shared layer builder's LoadCombinationLayer, IsTop and IsUp are set before each
 * drawing call, and the builder is then asked for the layer name, group and colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Geometry.EqualityComparer;
using Common.Language.Mechanics;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Common;
using FluentPDF.File;
using WelveTia.Print.Drawing.Storey.Loads.Maximum;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Print.StoreyFloorPlan;
using WelveTia.Services.Reactions;

namespace WelveTia.Print.Drawing.Storey.Loads
{
    /// <summary>
    /// Holds per-run state in its fields, so the public methods are meant to be called one at a
    /// time.
    /// </summary>
    public class PdfStoreyCanvasMaximumBarResults
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;
        private readonly GetBarReactions getBarReactions;
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private StoreyFloorPlanEnum resultDisplay;
        /// <summary>
        /// The bar currently being processed. It is set at the top of each loop pass in
        /// GetRebarResultsInLoadCombinationType and read by AllBarReactions and both AddValue
        /// overloads, so those methods only work while that loop runs.
        /// </summary>
        private IElementDefinition<IBarLocationMark> bar;

        public PdfStoreyCanvasMaximumBarResults(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder, GetBarReactions getBarReactions)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
            this.getBarReactions = getBarReactions;
        }

        /// <summary>
        /// Creates one layer per load combination type. The guids of every combination of that type
        /// are processed together, so each node's BarMaximumForce receives forces from all of them.
        /// </summary>
        public void CreateBeamForces()
        {
            foreach (var type in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = type.ToString();
                AddLayerColumnMemberships(type.ToString());
                var combinations = loadCombinationService.GetAllLoadCombinationsToPrintByType(type).Select(x => x.Guid).ToList();
                GetRebarResultsInLoadCombinationType(combinations);
            }
        }
        
        /// <summary>
        /// Draws only the combination currently selected through the building selector, unless
        /// AllLoadCombinationOnPage is requested; in that case it draws every calculated
        /// combination marked for printing, one pass each.
        /// </summary>
        public void CreateBeamForcesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            resultDisplay = storeyFloorPlanEnum;
            var loadCombinations = storeyFloorPlanEnum != StoreyFloorPlanEnum.AllLoadCombinationOnPage 
                ? (IEnumerable<ILoadCombination>) new List<ILoadCombination>() { buildingSelector.Loads.Get.LoadCombination()} 
                : loadCombinationService.GetAllCalculatedToPrint();
            foreach (var loadCombination in loadCombinations)
            {
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage 
                    ? loadCombination.Guid.ToString() : null;
                AddLayerColumnMemberships(loadCombination.Guid.ToString());
                GetRebarResultsInLoadCombinationType(new List<Guid>() { loadCombination.Guid });
            }
        }
        

        /// <summary>
        /// Keeps bars whose local left vector has a Z component below 1e-4 in magnitude, meaning
        /// the bar lies flat.
        /// </summary>
        private IEnumerable<IElementDefinition<IBarLocationMark>> HorizontalBars()
        {
            return buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages().Where(x => Math.Abs(x.Element.Quaternion.GetLeftVector().Z) < Math.Pow(10, -4) );
        }
        

        private void GetRebarResultsInLoadCombinationType(IReadOnlyCollection<Guid> loadCombinationGuids)
        {
            foreach (var barLocationMarkElement in buildingSelector.Bars().GetAllBarsOnPlaneExcludingAnchorages())
            {
                bar = barLocationMarkElement;

                // Treats a bar as vertical when its left vector's Z is within 1e-3 of plus or
                // minus one. For example, Z = -0.9995 gives |0.9995 - 1| = 0.0005, which counts as
                // vertical.
                var isVertical = Math.Abs(Math.Abs(bar.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -3);
                
                floorLoadPlanMembershipLayerBuilder.ElementType = isVertical
                    ? ElementType.RebarAnchorage
                    : ElementType.RebarAnchorage;

                // Placement and the transformed edge end are the two bar ends in global
                // coordinates, used below to decide whether the lowest node is drawn alone.
                var placement = bar.Element.Placement;
                var endPoint = bar.TransformLocalToGlobal(bar.Mark.Edge.GetEndPoint2D());
                
                var allReactions = AllBarReactions(loadCombinationGuids);

                var uniquePoints = UniqueNodes(allReactions);
                
                var barReactionResults = new List<BarMaximumForce>();
                // Ascending Z order puts the lowest node first, which the lone-node test after the
                // loop relies on.
                foreach (var uniquePoint in uniquePoints.OrderBy(x => x.Z))
                {
                    var results = allReactions.Where(x => x.Point.Equals(uniquePoint)).ToList();
                    var result = new BarMaximumForce()
                    {
                        ElementGuid = bar.Element.Guid,
                        Location = uniquePoint
                    };
                    foreach (var loadCombinationGuid in loadCombinationGuids)
                    {
                        var filteredResults = results.Where(x =>
                                x.LoadCombinationGuid == loadCombinationGuid);
                        foreach (var r in filteredResults)
                        {
                            // Compression is the negated axial Z force: a result with Force.Z =
                            // -12 is passed on as 12.
                            var compression = -r.Force.Z;
                            result.AddForce(compression, r.LoadCombinationGuid);
                        }
                    }



                    // Each node of a non-vertical bar is labelled at once, so only vertical bars
                    // reach the grouped leader.
                    if (!isVertical)
                    {
                        AddForceConnectionPoint(result);
                        continue;
                    }
                    barReactionResults.Add(result);
                }
                

                var firstBarMaximumForce = barReactionResults.FirstOrDefault();
                if (firstBarMaximumForce != null)
                {
                    // Only the lowest node (smallest Z) is tested, and it is drawn on its own only
                    // when it coincides with the bar's placement or transformed edge end point;
                    // otherwise it joins the grouped leader.
                    var isFirstDrawnAlone = firstBarMaximumForce.Location.Equals(placement) || firstBarMaximumForce.Location.Equals(endPoint);
                    if (isFirstDrawnAlone)
                    {
                        floorLoadPlanMembershipLayerBuilder.IsTop = false;
                        AddForceConnectionPoint(firstBarMaximumForce);
                    }
                    

                    // The remaining nodes are drawn top-down in one leader. For nodes at Z 0, 3
                    // and 6 where Z 0 equals the placement, Z 0 is drawn alone with IsTop false,
                    // and nodes 6 and 3 share a leader anchored at Z 6.
                    floorLoadPlanMembershipLayerBuilder.IsTop = true;
                    AddForceConnectionPoint(barReactionResults.Skip(isFirstDrawnAlone ? 1 : 0).OrderBy(x => -x.Location.Z).ToList());
                }



            }
        }

        /// <summary>
        /// Draws the node twice with opposite IsUp values, first !IsTop and then IsTop. With IsTop
        /// true this gives compression first, then tension, and leaves IsUp equal to IsTop.
        /// </summary>
        private void AddForceConnectionPoint(BarMaximumForce result)
        {
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(result);
            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(result);
        }
        private void AddValue(BarMaximumForce result)
        {
            // IsUp selects which maximum is shown: tension when true, compression when false.
            var force = floorLoadPlanMembershipLayerBuilder.IsUp ? result.AbsoluteTension : result.AbsoluteCompression;
            // A value whose Round(0) result is not above zero produces no label.
            if (!(0 < force.Value.Round(0) )) return;
            var location = result.Location.DeepCopy();
            var layerName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();

            // The tooltip names the bar and the load combination the force belongs to, looked up
            // by the force's guid.
            var toolTip = new StringBuilder().AppendLine(bar.Element.Name).Append($@"{mechanicsLanguage.LoadCombination.UppercaseFirst()} ")
                .Append(unitOfWork.LoadCombinationRepository.Get(force.Guid).Name);
            
            var valueString = new StringBuilder();
            valueString.AppendLine(bar.Element.Name).Append(floorLoadPlanMembershipLayerBuilder.GetValueString(force.Value.Round(0)));
            
            // The leader points at the node, joins the builder's layer and no-overlap group, and
            // uses 7-point text in the builder's colour.
            pdfBuilder.ContinueCanvas().AddMultiLeader().ArrowHeadLocation(location.X, location.Y)
                .MinimumDistanceToArrowHead(0)
                .Append(valueString).Action.ToolTip(toolTip, Fonts.Regular).AddToLayer(layerName)
                .NoOverLapGroupBuilder.AddToNoOverlapGroup(floorLoadPlanMembershipLayerBuilder.GroupName()).Build()
            .TextStyle.Size(7).Color(floorLoadPlanMembershipLayerBuilder.GetColor()).Return().Build();
        }

        /// <summary>
        /// An empty list draws nothing. Otherwise compression is drawn before tension, each as its
        /// own leader.
        /// </summary>
        private void AddForceConnectionPoint(IList<BarMaximumForce> results)
        {
            if (!results.Any()) return;
            AddValue(results, false);
            AddValue(results, true);
        }
        private void AddValue(IList<BarMaximumForce> results, bool isTension)
        {
            // Rounded values that are not above zero are dropped first, and no leader is drawn
            // when none remain.
            var forces = (isTension ? results.Select(x => x.AbsoluteTension).ToList() : results.Select(x => x.AbsoluteCompression).ToList()).Where(x => 0 < x.Value.Round(0)).ToList();
            if (!forces.Any()) return;
            // Same pairing as the single-node overload: tension uses IsUp = IsTop and compression
            // uses the opposite.
            if (isTension)
            {
                floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            }
            else
            {
                floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            }

            // The arrow is anchored at the first result, which is the highest node given the
            // caller's descending-Z order.
            var location = results.First().Location.DeepCopy();

            var toolTip = new StringBuilder().AppendLine(bar.Element.Name);
            var valueString = new StringBuilder().AppendLine(bar.Element.Name);
            // Adds one text line per remaining force, in the list's order. Each tooltip line reads
            // value, a dash, then the combination name.
            foreach (var force in forces)
            {
                var value = force.Value.Round(0);
                valueString.AppendLine(floorLoadPlanMembershipLayerBuilder.GetValueString(value));
                toolTip.Append(value).Append(" - ").Append(mechanicsLanguage.LoadCombination.UppercaseFirst()).Append(": ")
                    .AppendLine(unitOfWork.LoadCombinationRepository.Get(force.Guid).Name);
            }
            
            
            // TrimEnd removes the newline left by the last AppendLine, so the label has no empty
            // trailing line.
            pdfBuilder.ContinueCanvas().AddMultiLeader().ArrowHeadLocation(location.X, location.Y)
                .MinimumDistanceToArrowHead(0)
                .Append(valueString.ToString().TrimEnd())
                .NoOverLapGroupBuilder.AddToNoOverlapGroup(floorLoadPlanMembershipLayerBuilder.GroupName()).Build()
                .Action.ToolTip(toolTip.ToString().TrimEnd(), Fonts.Regular).AddToLayer(floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName())
                .TextStyle.Color(floorLoadPlanMembershipLayerBuilder.GetColor()).Size(7).Return().Build();
        }

        /// <summary>
        /// Sets the combination layer name before registering the element-type memberships, because
        /// the builder call uses the layer that is current at that moment.
        /// </summary>
        private void AddLayerColumnMemberships(string loadCombinationName) {
            var list = new List<ElementType>() {ElementType.RebarAnchorage, ElementType.RebarAnchorage};
            
            floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationName;
            floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(list);
        }

        
        /// <summary>
        /// Converts each reaction's scalar Placement along the bar into a global point: bar
        /// placement plus left vector times that distance. With placement (0,0,0), left vector
        /// (0,0,1) and Placement 2.5, the point is (0,0,2.5). Results for which IsZero(2) is true
        /// are skipped.
        /// </summary>
        private List<IBarShellResult> AllBarReactions(IEnumerable<Guid> loadCombinationGuids)
        {
            var allReactions = new List<IBarShellResult>();
            var localDirection = bar.Element.Quaternion.GetLeftVector();
            foreach (var loadCombination in loadCombinationGuids)
            {
                var lineResults = getBarReactions.GetAllReactions(bar, loadCombination).Where(x => !x.IsZero(2)).ToList();
                foreach (var result in lineResults)
                {
                    var reaction = new BarShellResult()
                    {
                        BarGuids = new List<Guid>() { bar.Element.Guid },
                        Force = result.Force,
                        Moment = result.Moment,
                        LoadCombinationGuid = loadCombination,
                        Point = bar.Element.Placement.DeepCopy().Add(localDirection.DeepCopy().Scale(result.Placement))
                    };
                    allReactions.Add(reaction);
                }
            }

            return allReactions;
        }
        
        /// <summary>
        /// Merges reaction points that Point3DComparer(4) treats as equal; the HashSet keeps the
        /// first point added for each match.
        /// </summary>
        private static IEnumerable<Point3D> UniqueNodes(List<IBarShellResult> barReactions)
        {
            var uniqueNodes = new HashSet<Point3D>(new Point3DComparer(4));
            foreach (var barReaction in barReactions) uniqueNodes.Add(barReaction.Point);
            return uniqueNodes.ToList();
        }
    }
}
