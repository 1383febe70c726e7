/*
 * Turns rebar truss anchorages into PlasticAnchorage elements for the plastic optimization. For
 * each anchorage it builds axial limits per load combination, then attaches the point-load forces
 * acting at its two end points. Limits come from the anchorage design values when the truss guid
 * is among the given anchorages, and otherwise from the truss mark. Anchorages that fail
 * IsAnchorageValidPlasticOptimization keep zero limits and are reported after the loop, in a
 * warning log and a message dialog. The errors list and lineSegment are fields overwritten inside
 * GetTrusses, so concurrent calls on one builder would share them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Language.Default;
using Common.ViewModels.Dialogs.MessageBox;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Stiffness;
using Domain.Language.PlasticOptimizationModeling;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization.Truss;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.PlasticOptimization.Services.Builder.Elements
{
    public class PlasticAnchorageBuilder
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IAnchorageDesignValues anchorageDesignValues;
        private readonly PlasticOptimizationModelingLanguage plasticOptimizationModelingLanguage = new PlasticOptimizationModelingLanguage();

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Holds the current anchorage's segment only while that anchorage is processed; each loop
        /// iteration overwrites it.
        /// </summary>
        private LineSegment3D lineSegment;
        /// <summary>
        /// Collects messages for the not-connected dialog in Errors; it is recreated at the start
        /// of each GetTrusses call, so messages from an earlier run are not reported again.
        /// </summary>
        private List<string> errors;

        public PlasticAnchorageBuilder(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, IAnchorageDesignValues anchorageDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.anchorageDesignValues = anchorageDesignValues;
        }

        /// <summary>
        /// Builds plastic anchorages for every rebar truss element in the model by wrapping them in
        /// an AnchorageDictionary and requesting the anchorages for all of their guids.
        /// </summary>
        public List<PlasticAnchorage> GetTrusses()
        {
            var allAnchorages = elementJoinedMarkService
                .GetRebarTrussElements().ToList(); 
            var allRegionAnchorages = new AnchorageDictionary(allAnchorages) 
                .GetAnchorages(allAnchorages.Select(x => x.Truss.Element.Guid)).ToList();

            return GetTrusses(allRegionAnchorages);
        }

        public List<PlasticAnchorage> GetTrusses(IList<IAnchorage> anchorages)
        {
            errors = new List<string>();
            var trusses = new List<PlasticAnchorage>();

            // Keyed by truss element guid; ToDictionary throws if two anchorages share the same
            // truss guid.
            var trussBars = anchorages.ToDictionary(x => x.Truss.Element.Guid, x=> x);
            
            foreach (var anchorage in anchorages)
            {
                var trussPlasticLimitTypeCollection = new TrussPlasticLimitTypeCollection();
                var truss = anchorage.Truss;
                lineSegment = anchorage.GetLineSegment3D();

                // One set of limits is added per load combination listed in the mark's
                // TensionLimit, so a combination present only in CompressionLimit gets no entry.
                foreach (var trussPlasticLimit in truss.Mark.TensionLimit)
                {
                    var loadCombination = trussPlasticLimit.LoadCombinationType;

                    double compression;
                    double tension;
                    if (!trussBars.ContainsKey(truss.Element.Guid))
                    {
                        // First throws when the mark has no compression or tension limit for this
                        // load combination.
                        compression = truss.Mark.CompressionLimit.First(x => x.LoadCombinationType == loadCombination)
                            .PlasticLimit;
                        tension = truss.Mark.TensionLimit.First(x => x.LoadCombinationType == loadCombination)
                            .PlasticLimit;
                    }
                    else
                    {
                        compression = anchorageDesignValues.GetDesignCompressionForce(anchorage, loadCombination);
                        tension = anchorageDesignValues.GetDesignTensionForce(anchorage, loadCombination);
                    }

                    // Invalid anchorages are still returned, but with zero axial capacity, so they
                    // carry no force in the optimization; Errors lists them afterwards.
                    if (!anchorage.IsAnchorageValidPlasticOptimization())
                    {
                        compression = 0;
                        tension = 0;
                    }

                    // Only the local X translation, the axial direction, gets capacity; every
                    // other direction is fixed at zero, so the element acts as a pure axial
                    // member.
                    var plasticLimit = new PlasticLimits
                    {
                        MovingLocalX = new PlasticLimit(compression, tension),
                        MovingLocalY = new PlasticLimit(0, 0),
                        MovingLocalZ = new PlasticLimit(0, 0),
                        RotationLocalX = new PlasticLimit(0, 0),
                        RotationLocalY = new PlasticLimit(0, 0),
                        RotationLocalZ = new PlasticLimit(0, 0)
                    };

                    trussPlasticLimitTypeCollection.AddCollection(plasticLimit, loadCombination);
                }

                var plasticTruss = new PlasticAnchorage(anchorage, trussPlasticLimitTypeCollection, lineSegment);
                // Needs plasticTruss already built, because end loads are matched against the
                // points of its line segment.
                AssignLoadsToTruss(truss, plasticTruss);
                trusses.Add(plasticTruss);
            }

            // Runs after all anchorages are built, so the user sees one dialog listing every
            // invalid truss rather than one per truss.
            Errors(anchorages);
            return trusses;
        }

        /// <summary>
        /// Reports problems in up to two dialogs: invalid anchorages by element name, one per line,
        /// and any collected errors joined with commas. Each message is logged as a warning before
        /// being shown thread-safely.
        /// </summary>
        private void Errors(IEnumerable<IAnchorage> anchorages)
        {
            var anchoragesInvalid = anchorages.Where(x => !x.IsAnchorageValidPlasticOptimization()).ToList();
            if (0 < anchoragesInvalid.Count)
            {
                var message = new StringBuilder(plasticOptimizationModelingLanguage.TrussErrorTension + ":");
                message.AppendLine();
                foreach (var anchorage in anchoragesInvalid)
                {
                    message.AppendLine(anchorage.Truss.Element.Name);
                }
                Common.InversionOfControl.Base.IoC.Logger.Warn(message.ToString());
                var dialog = new MessageBoxDialogViewModel
                {
                    Title = plasticOptimizationModelingLanguage.TrussErrorTensionTitle,
                    CancelText = defaultLanguage.Ok.UppercaseFirst()
                };

                dialog.MessageStringBuilder.Append(message);
                Common.InversionOfControl.Base.IoC.UI.ShowMessageThreadSafe(dialog);
            }

            if (0 < errors.Count)
            {
                var message = new StringBuilder(plasticOptimizationModelingLanguage.TrussNotConnectedToShell + ":");
                foreach (var error in errors)
                {
                    message.Append(", " + error);
                }
                Common.InversionOfControl.Base.IoC.Logger.Warn(message.ToString());
                var dialog = new MessageBoxDialogViewModel
                {
                    Title = plasticOptimizationModelingLanguage.TrussNotConnectedTitle,
                    CancelText = defaultLanguage.Ok.UppercaseFirst()
                };

                dialog.MessageStringBuilder.Append(message);
                Common.InversionOfControl.Base.IoC.UI.ShowMessageThreadSafe(dialog);
            }
        }

        /// <summary>
        /// Only loads whose placement equals Point1 or Point2 of the segment are used, split into
        /// start and end forces, so loads placed elsewhere along the truss are ignored.
        /// </summary>
        private void AssignLoadsToTruss(IElementDefinition<IBarMark> truss, PlasticAnchorage plasticTruss)
        {
            var loads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(truss.Element.Guid);
            // Materializes the repository result once, since both filters below are enumerated
            // again inside GetLoadCombinationForce.
            loads = loads.ToList();
            var loadsStart = loads.Where(x => x.Placement.Equals(plasticTruss.Get3DLineSegment().Point1));
            var loadsEnd = loads.Where(x => x.Placement.Equals(plasticTruss.Get3DLineSegment().Point2));

            var forceStart = GetLoadCombinationForce(truss, loadsStart);
            plasticTruss.ForcesAtStartPoint = forceStart;
            var forceEnd = GetLoadCombinationForce(truss, loadsEnd);
            plasticTruss.ForcesAtEndPoint = forceEnd;
        }

        /// <summary>
        /// Builds the per-load-case forces at one truss end. Force-type loads become forces with
        /// zero moment, and other load types become moments with zero force. Self-weight load cases
        /// that have no load at this end still get an entry.
        /// </summary>
        private LoadCombinationForce3D GetLoadCombinationForce(IElementDefinition<IBarMark> truss, IEnumerable<IPointLoad> loads)
        {
            var loadCombinationForce3D = new LoadCombinationForce3D(unitOfWork);
            foreach (var pointLoad in loads)
            {
                Forces3D forces;
                if (pointLoad.LoadType == LoadType.Force)
                {
                    forces = new Forces3D(pointLoad.GetResultantVector(), new Point3D(0, 0, 0));

                    if (unitOfWork.LoadCaseRepository.Get(pointLoad.LoadCaseGuid).SelfWeight)
                    {
                        // Each end carries half of the truss weight (already a force), downward
                        // along Z. For example, a weight of 100 gives a Z force of -50.
                        forces.Add(new Forces3D(new Point3D(0, 0, -truss.GetWeight() / 2), new Point3D(0, 0, 0)));
                    }
                }
                else
                {
                    forces = new Forces3D(new Point3D(0, 0, 0), pointLoad.GetResultantVector());
                }

                var loadCaseForce3D = new LoadCaseForce3D(forces, pointLoad.LoadCaseGuid);
                loadCombinationForce3D.AddForce(loadCaseForce3D);
            }

            //selfweight without load
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                // Example: with a truss weight of 100 and a self-weight case that has no point
                // load at this end, one entry with a Z force of -50 is added. If the case already
                // has an entry from the loop above, it is skipped, so the weight is not counted
                // twice.
                if (loadCase.SelfWeight && !loadCombinationForce3D.Forces.Any(x => x.GetLoadCaseGuid().Equals(loadCase.Guid)))
                {
                    var selfWeight = new LoadCaseForce3D(new Forces3D( new Point3D(0, 0, -truss.GetWeight() / 2), new Point3D(0, 0, 0)), loadCase.Guid);
                    loadCombinationForce3D.Forces.Add(selfWeight);
                }
            }

            return loadCombinationForce3D;
        }
    }
}
