/*
 * Checks in-plane equilibrium of one element under one load combination. Every load acting on it
 * is summed into a Point3D whose X and Y are forces along the element's local x and y axes and
 * whose Z is the moment about its local z axis through its local origin. LoadDifference chains the
 * private resultant methods: applied line and point loads, self weight of the element and of truss
 * bars ending inside it, and bar–shell connection forces, minus the resultants of the dimension
 * results on its lines. Each resultant method also returns, through an out value, its positive (or
 * for dimension results, negative) moment parts, which LoadDifference gathers into momzpos. The
 * static projection helpers at the end turn a global direction into local x, y or z components.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult.Functions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System.Linq;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Services.Material;

namespace WelveTia.Converters.FEMDesignResults.LoadBalances
{
    /// <summary>
    /// Keeps no state beyond the four injected services; each call queries the repositories again
    /// instead of storing anything between calls.
    /// </summary>
    public class LoadEquilibrium
    {
        /// <summary>
        /// Source of the repositories read here: load cases of a combination, bar–shell results,
        /// point connections, sections and dimension results.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Used only to look up the density of a truss bar's material.
        /// </summary>
        private readonly IMaterialService materialService;
        /// <summary>
        /// Supplies element geometry, edges, contours and bar materials, and the edge-connection
        /// test that filters truss end points.
        /// </summary>
        private readonly IElementService elementService;
        /// <summary>
        /// Used only by SelfWeightResultant to get the element's own weight.
        /// </summary>
        private readonly IElementJoinedMarkService elementJoinedMarkService;


        /// <summary>
        /// Stores the services as given, without null checks.
        /// </summary>
        public LoadEquilibrium(IUnitOfWork unitOfWork, IMaterialService materialService, IElementService elementService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.elementService = elementService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Returns all applied loads, both self weights and connection forces minus the
        /// dimension-result resultant, as (force along local x, force along local y, moment about
        /// local z). DimResultResultant returns the sum of its negative moment parts and that value
        /// is subtracted, so it also raises momzpos by its size. For example, a dimension-result
        /// moment part of -30 adds 30. Empty lists add zero, but a null list throws when
        /// enumerated.
        /// </summary>
        public Point3D LoadDifference(Plane plane, List<IPointLoad> pointLoadsAssignedToBar, List<ILineLoad3D> lineLoadsFromOtherPlanes, List<ILineLoad3D> lineLoads, List<IPointLoad> pointLoads, List<ILineLoad3D> coverLineLoads, List<IPointLoad> coverPointLoads, IElement element, List<IElementDefinition<IBarMark>> trusses, ILoadCombination loadCombination, out double momzpos)
        {
            momzpos = 0;

            // Each later step adds one part's resultant to a DeepCopy of the running total and
            // reuses momzpos1 for that part's out value.
            var difference = LineLoadResultant(lineLoads, element, loadCombination, out var momzpos1);
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(LineLoadResultant(lineLoadsFromOtherPlanes, element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(PointLoadResultant(pointLoadsAssignedToBar, element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(PointLoadResultant(pointLoads, element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(LineLoadResultant(coverLineLoads, element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(PointLoadResultant(coverPointLoads, element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            // Both self-weight parts are scaled inside their methods by the self-weight load cases
            // of the combination, not by the caller.
            difference = difference.DeepCopy().Add(SelfWeightResultant(element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            difference = difference.DeepCopy().Add(SelfWeightTrussesResultant(plane, element, trusses, loadCombination, out momzpos1));
            momzpos += momzpos1;
            // The dimension results are set against the loads, so their resultant is subtracted
            // while every other part is added.
            difference = difference.DeepCopy().Subtract(DimResultResultant(element, loadCombination, out momzpos1));
            momzpos -= momzpos1;
            difference = difference.DeepCopy().Add(PointConnectionResultant(element, loadCombination, out momzpos1));
            momzpos += momzpos1;
            return difference;
        }

        /// <summary>
        /// Sums point loads into local x and y forces and a moment about local z, each load scaled
        /// by its combination coefficient.
        /// </summary>
        private Point3D PointLoadResultant(List<IPointLoad> pointLoads, IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            double resultantX = 0;
            double resultantY = 0;
            double resultantMomentZ = 0;
            momzpos = 0;
            foreach (var pointLoad in pointLoads)
            {
                var coefficient = 0.0;
                // The coefficient is the sum over every entry of the combination whose load case
                // matches the load. A case listed twice with 1.2 and 0.3 gives 1.5. The repository
                // is queried again for each load.
                foreach (var loadCombinationCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
                {
                    if (loadCombinationCase.LoadCase == pointLoad.LoadCaseGuid)
                    {
                        coefficient += loadCombinationCase.Coefficient;
                    }

                    // A load whose LoadCaseGuid is the combination itself, as GetTrussForces
                    // creates, ends with coefficient 1. Because this is set inside the loop, it
                    // only happens when the combination lists at least one load case; otherwise
                    // the coefficient stays 0.
                    if (loadCombination.Guid == pointLoad.LoadCaseGuid)
                    {
                        coefficient = 1;
                    }
                }

                if (pointLoad.LoadType == LoadType.Force)
                {
                    // GetResultantX/Y depend only on the angle between the direction and each
                    // local axis, so the direction's length does not scale the force.
                    var resX = GetResultantX(element, pointLoad.Direction, pointLoad.Value)*coefficient;
                    var resY = GetResultantY(element, pointLoad.Direction, pointLoad.Value)*coefficient;
                    // Placement is global and is brought into element-local coordinates, so the
                    // moment arm is measured from the element's local origin.
                    var point = pointLoad.Placement.TransformGlobalToLocal(element.Quaternion, element.Placement); 
                    resultantX += resX;
                    resultantY += resY;
                    // The moment about local z is the z part of r × F, -Fx·y + Fy·x. For example,
                    // Fy = 10 at local (2, 1) with Fx = 0 gives 20.
                    resultantMomentZ += (-resX * point.Y) + (resY * point.X);
                    // Only each load's positive moment counts here. Two loads giving +20 and -20
                    // leave a zero resultant moment but add 20 to momzpos.
                    momzpos += Math.Max(0, (-resX * point.Y) + (resY * point.X));
                }
                // A moment load adds no force; its vector is projected onto the element's local z
                // axis.
                if (pointLoad.LoadType == LoadType.Moment)
                {
                    resultantMomentZ += GetMomentZ(element, pointLoad.Direction, pointLoad.Value)*coefficient;
                    momzpos += Math.Max(0, GetMomentZ(element, pointLoad.Direction, pointLoad.Value)*coefficient);
                }
            }

            return new Point3D(resultantX, resultantY, resultantMomentZ);
        }

        /// <summary>
        /// Sums trapezoidal line loads: the force is the trapezoid's area, and the moment comes
        /// from splitting it into two triangles.
        /// </summary>
        private Point3D LineLoadResultant(List<ILineLoad3D> lineLoads, IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            double resultantX = 0;
            double resultantY = 0;
            double resultantMomentZ = 0;
            momzpos = 0;
            foreach (var lineLoad in lineLoads)
            {
                // The coefficient follows the same rule as in PointLoadResultant, including loads
                // that belong to the combination itself.
                var coefficient = 0.0;
                foreach (var loadCombinationCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
                {
                    if (loadCombinationCase.LoadCase == lineLoad.LoadCaseGuid)
                    {
                        coefficient += loadCombinationCase.Coefficient;
                    }

                    if (loadCombination.Guid == lineLoad.LoadCaseGuid)
                    {
                        coefficient = 1;
                    }
                }

                if (lineLoad.LoadType == LoadType.Force)
                {
                    // Start and end intensities are projected separately, so a load that varies
                    // along its length keeps its shape in each component.
                    var resStartX = GetResultantX(element, lineLoad.Direction, lineLoad.StartValue)*coefficient;
                    var resEndX = GetResultantX(element, lineLoad.Direction, lineLoad.EndValue)*coefficient;
                    var resStartY = GetResultantY(element, lineLoad.Direction, lineLoad.StartValue)*coefficient;
                    // Here the coefficient scales the value before projection. The projection is
                    // cos(angle)·value, so this equals scaling afterwards.
                    var resEndY = GetResultantY(element, lineLoad.Direction, lineLoad.EndValue*coefficient);

                    //Ide bidt på belastningens resultant
                    var length=lineLoad.Start.LengthToPoint(lineLoad.End);
                    // The trapezoid is taken as two triangles: the start value's resultant acts at
                    // L/3 from Start and the end value's at 2L/3. This gives the same moment as
                    // the trapezoid's resultant at L/3·(q1+2·q2)/(q1+q2), and still holds when
                    // StartValue+EndValue is zero, e.g. 2 and -2 give no force but a couple.
                    
                    //Find bidt på belastningens resultant
                    var cogStart = new Point3D(lineLoad.Start.X + (lineLoad.End.X - lineLoad.Start.X) / 3,
                        lineLoad.Start.Y + (lineLoad.End.Y - lineLoad.Start.Y) / 3, lineLoad.Start.Z + (lineLoad.End.Z - lineLoad.Start.Z) / 3).TransformGlobalToLocal(element.Quaternion, element.Placement);
                    // Like cogStart, the point is transformed to local coordinates so its X and Y
                    // act as moment arms about the local origin.
                    var cogEnd = new Point3D(lineLoad.Start.X + (lineLoad.End.X - lineLoad.Start.X) * 2 / 3,
                        lineLoad.Start.Y + (lineLoad.End.Y - lineLoad.Start.Y) * 2 / 3, lineLoad.Start.Z + (lineLoad.End.Z - lineLoad.Start.Z) * 2 / 3).TransformGlobalToLocal(element.Quaternion, element.Placement);
                    // For example, length 6 with start 2 and end 4 along local y gives resY =
                    // 6·(2+4)/2 = 18.
                    var resX = length*(resStartX + resEndX) / 2;
                    var resY = length*(resStartY + resEndY) / 2;
                    resultantX += resX;
                    resultantY += resY;
                    // Each triangle carries length/2 times its end value, hence the shared factor.
                    // Continuing the example with the load on local x from 0 to 6, the arms are 2
                    // and 4, so momentZ = 3·(2·2 + 4·4) = 60, i.e. 18 acting at 3.33.
                    var momentZ = length / 2 * ((-resStartX * cogStart.Y) + (resStartY * cogStart.X) + (-resEndX * cogEnd.Y) + (resEndY * cogEnd.X));
                    resultantMomentZ += momentZ; 
                    // As for point loads, only a positive moment from this load counts towards
                    // momzpos.
                    momzpos += Math.Max(0, momentZ); 

                }
                // A distributed moment is projected onto local z and integrated as a trapezoid:
                // length times the mean of start and end values, times the coefficient.
                if (lineLoad.LoadType == LoadType.Moment)
                {
                    var resStartResultantMomentZ = GetMomentZ(element, lineLoad.Direction, lineLoad.StartValue);
                    var resEndResultantMomentZ = GetMomentZ(element, lineLoad.Direction, lineLoad.EndValue);
                    var length=lineLoad.Start.LengthToPoint(lineLoad.End);
                    resultantMomentZ += coefficient * length * (resStartResultantMomentZ + resEndResultantMomentZ) / 2;
                    momzpos += Math.Max(0, coefficient * length * (resStartResultantMomentZ + resEndResultantMomentZ) / 2);
                }
            }

            return new Point3D(resultantX, resultantY, resultantMomentZ);
        }

        /// <summary>
        /// Adds forces and moments stored at bar–shell connections by filtering the whole
        /// BarShellResult set on this element's Guid and the combination's Guid. These results are
        /// taken as stored, with no coefficient applied.
        /// </summary>
        private Point3D PointConnectionResultant(IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            double resultantX = 0;
            double resultantY = 0;
            double resultantMomentZ = 0;
            momzpos = 0;
            foreach (var barShellResult in unitOfWork.BarShellResultRepository.GetAll())
            {
                double resX = 0;
                double resY = 0;

                if (barShellResult.ShellGuid == element.Guid && barShellResult.LoadCombinationGuid == loadCombination.Guid)
                {
                    //Forces
                    var xDirection = new Point3D(1, 0, 0);
                    var yDirection = new Point3D(0, 1, 0);
                    var zDirection = new Point3D(0, 0, 1);

                    // The stored force is in global components, so each component is projected
                    // from its own global axis, and the parts falling on local x and y are summed.
                    resX += GetResultantX(element, xDirection, barShellResult.Force.X);
                    resX += GetResultantX(element, yDirection, barShellResult.Force.Y);
                    resX += GetResultantX(element, zDirection, barShellResult.Force.Z);

                    resY += GetResultantY(element, xDirection, barShellResult.Force.X);
                    resY += GetResultantY(element, yDirection, barShellResult.Force.Y);
                    resY += GetResultantY(element, zDirection, barShellResult.Force.Z);

                    Point3D point;
                    // The position is the first point of the point connection when the repository
                    // has one, otherwise the point stored on the result. The repository is queried
                    // twice for the same guid.
                    if (unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid)!=null)
                    {
                        point = unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid).Points[0];
                    }
                    else
                    {
                        point = barShellResult.Point;
                    }
                    
                    // Despite its name, moment holds the connection position in element-local
                    // coordinates, used as the arm for the force's moment.
                    var moment = point.TransformGlobalToLocal(element.Quaternion, element.Placement);
                    

                    resultantX += resX;
                    resultantY += resY;
                    resultantMomentZ += (-resX * moment.Y) + (resY * moment.X);
                    momzpos += Math.Max(0, (-resX * moment.Y) + (resY * moment.X));

                    //MomentZ from point connection 
                    resultantMomentZ += GetMomentZ(element, xDirection, barShellResult.Moment.X);
                    // Each global moment component is projected onto local z and added without an
                    // arm, since a couple's effect does not depend on position.
                    resultantMomentZ += GetMomentZ(element, yDirection, barShellResult.Moment.Y);
                    resultantMomentZ += GetMomentZ(element, zDirection, barShellResult.Moment.Z);
                    // momzpos takes the positive part of each component separately, so it can
                    // exceed the positive part of their total.
                    momzpos += Math.Max(0, GetMomentZ(element, xDirection, barShellResult.Moment.X));
                    momzpos+= Math.Max(0, GetMomentZ(element, yDirection, barShellResult.Moment.Y));
                    momzpos+= Math.Max(0, GetMomentZ(element, zDirection, barShellResult.Moment.Z));
                }
            }
            return new Point3D(resultantX, resultantY, resultantMomentZ);
        }

        /// <summary>
        /// Turns the element's own weight into local forces and a moment at its centre of gravity,
        /// scaled by the summed coefficients of the combination's self-weight load cases.
        /// </summary>
        private Point3D SelfWeightResultant(IElement element, ILoadCombination loadCombination, out double momzpos)
        {
            double resultantY = 0;
            double resultantMomentZ = 0;

            // resultantMomentZ first holds that summed coefficient (e.g. 1.35 for one self-weight
            // case at 1.35) and is overwritten with the moment below. A combination without a
            // self-weight case gives 0 and so no self weight.
            foreach (var loadCombinationCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationCase.LoadCase).SelfWeight)
                {
                    resultantMomentZ += loadCombinationCase.Coefficient;
                }
            }

            // Weight acts along global -Z. For an element whose local x and y axes are horizontal,
            // both projections are cos of a right angle, about zero. Only an element with a tilted
            // local plane gets an in-plane self-weight force.
            var direction = new Point3D(0, 0, -1);
            var selfWeight = elementJoinedMarkService.GetFEMElement(element.Guid).GetWeight();
            // cog is used as returned, without the global-to-local transform that load placements
            // get.
            var cog = elementService.GetGeometry(element).CenterOfGravity();
            var resX = GetResultantX(element, direction, selfWeight) * resultantMomentZ;
            resultantY = GetResultantY(element, direction, selfWeight) * resultantMomentZ;
            resultantMomentZ = -(resX * cog.Y) + (resultantY * cog.X);

            // Only a positive total counts towards momzpos.
            momzpos = Math.Max(0, resultantMomentZ);
            return new Point3D(resX, resultantY, resultantMomentZ);
        }

        /// <summary>
        /// Places half of each truss bar's weight at each bar end that passes three tests: on the
        /// plane, inside the element, and not excluded by the edge-connection test. These end loads
        /// are summed as local forces and moments.
        /// </summary>
        private Point3D SelfWeightTrussesResultant(Plane plane, IElement element, List<IElementDefinition<IBarMark>> trusses, ILoadCombination loadCombination, out double momzpos)
        {
            double resultantX = 0;
            double resultantY = 0;
            double resultantMomentZ = 0;
            momzpos = 0;

            double loadCoefficient = 0;

            // Same summed self-weight coefficient as in SelfWeightResultant.
            foreach (var loadCombinationCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationCase.LoadCase).SelfWeight)
                {
                    loadCoefficient += loadCombinationCase.Coefficient;
                }
            }

            var direction = new Point3D(0, 0, -1);
            var geometry = elementService.GetGeometry(element);
            foreach (var truss in trusses)
            {
                var barMark = truss.Mark;
                // The end point is moved from the bar's local system to global to test it against
                // the plane with tolerance 5. It is then moved into the element's local system for
                // the inside and edge tests.
                if (plane.IsPointOnPlane(barMark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement), 5)) 
                {
                    if (geometry.IsPointInside(barMark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)))
                    {
                        // Ends for which IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint is true
                        // are skipped, so their weight does not enter this element.
                        if (!elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(element, barMark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)))
                        {
                            var length = barMark.Edge.GetLength();
                            var material = elementService.GetMaterial(truss.Element.Guid);
                            double density = 0;
                            // A bar without a material gets density 0 and contributes no force.
                            if (material == null)
                            {
                                density = 0;
                            }
                            else
                            {
                                density = materialService.GetDensity(material);
                            }

                            // The area comes from the first section part of the bar's
                            // StartSection. First throws InvalidOperationException when the
                            // section has no parts.
                            var sectionPart = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(truss.Mark.StartSection);
                            var crossSectionArea = unitOfWork.SectionRepository.Get(sectionPart.First()).Geometry.Area();
                            // Half the bar weight goes to each end. For example, density 7850,
                            // length 2 and area 0.01 give 0.5·7850·2·0.01·9.81 ≈ 770.1.
                            var force = 0.5 * density * length * crossSectionArea * 9.81;
                            var point = barMark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement);
                            var resX = GetResultantX(element, direction, force) * loadCoefficient;
                            var resY = GetResultantY(element, direction, force) * loadCoefficient;
                            resultantX += resX;
                            resultantY += resY;
                            resultantMomentZ += (-resX * point.Y) + (resY * point.X);
                            momzpos += Math.Max(0, (-resX * point.Y) + (resY * point.X));
                        }
                    }
                }
                // The second end is checked the same way. A bar with both ends passing puts its
                // full weight here; one with a single passing end puts only half.
                if (plane.IsPointOnPlane(barMark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement), 5))
                {
                    if (geometry.IsPointInside(barMark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)))
                    {
                        if (!elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(element, barMark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement)))
                        {
                            var length = barMark.Edge.GetLength();
                            var material = elementService.GetMaterial(truss.Element.Guid);
                            double density = 0;
                            if (material == null)
                            {
                                density = 0;
                            }
                            else
                            {
                                density = materialService.GetDensity(material);
                            }

                            var sectionPart = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(truss.Mark.StartSection);
                            var crossSectionArea = unitOfWork.SectionRepository.Get(sectionPart.First()).Geometry.Area();
                            var force = 0.5 * density * length * crossSectionArea * 9.81;
                            var point = barMark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement).TransformGlobalToLocal(element.Quaternion, element.Placement);
                            var resX = GetResultantX(element, direction, force) * loadCoefficient;
                            var resY = GetResultantY(element, direction, force) * loadCoefficient;
                            resultantX += resX;
                            resultantY += resY;
                            resultantMomentZ += (-resX * point.Y) + (resY * point.X);
                            momzpos += Math.Max(0, (-resX * point.Y) + (resY * point.X));
                        }
                    }
                }
            }

            return new Point3D(resultantX, resultantY, resultantMomentZ);
        }

        /// <summary>
        /// Returns the truss self weight as point loads instead of a resultant, each scaled by the
        /// summed self-weight coefficient of the combination.
        /// </summary>
        public IEnumerable<IPointLoad> SelfWeightTrussesPointLoads(Plane plane, IElement element, List<IElementDefinition<IBarMark>> trusses, ILoadCombination loadCombination)
        {
            double loadCoefficient = 0;
            foreach (var loadCombinationCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombination.Guid))
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationCase.LoadCase).SelfWeight)
                {
                    loadCoefficient += loadCombinationCase.Coefficient;
                }
            }

            // GetTrussForces returns a List, so scaling Value in the loop below changes the very
            // objects returned. A lazily built sequence would be rebuilt on each enumeration and
            // lose the scaling.
            var pointLoads = GetTrussForces(plane, element, trusses, loadCombination);
            foreach (var pointLoad in pointLoads)
            {
                pointLoad.Value *= loadCoefficient;
            }

            // Each load carries the combination's Guid as LoadCaseGuid. If passed to
            // PointLoadResultant, it is taken with coefficient 1 and is not scaled a second time.
            return pointLoads;
        }

        /// <summary>
        /// Builds the same half-weight end loads as SelfWeightTrussesResultant, with the same three
        /// tests. Placements stay global and values stay unscaled; loadCombination only supplies
        /// the load case id.
        /// </summary>
        private IEnumerable<IPointLoad> GetTrussForces(Plane plane, IElement element, List<IElementDefinition<IBarMark>> trusses,
            ILoadCombination loadCombination)
        {
            var geometry = elementService.GetGeometry(element);
            var pointLoads = new List<IPointLoad>();
            foreach (var truss in trusses)
            {
                // The global point is used for the plane test and as the load's placement; the
                // local copy is used for the element's geometry tests.
                var startPoint = truss.Mark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);
                var startPointLocal = startPoint.TransformGlobalToLocal(element.Quaternion, element.Placement);
                if (plane.IsPointOnPlane(startPoint, 5))
                {
                    if (geometry.IsPointInside(startPointLocal))
                    {
                        if (!elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(element, startPointLocal))
                        {
                            var length = truss.Mark.Edge.GetLength();
                            var material = elementService.GetMaterial(truss.Element.Guid);
                            double density = 0;
                            if (material != null)
                            {
                                density = materialService.GetDensity(material);
                            }

                            var sectionPart = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(truss.Mark.StartSection);
                            var crossSectionArea = unitOfWork.SectionRepository.Get(sectionPart.First()).Geometry.Area();
                            var force = 0.5 * density * length * crossSectionArea * 9.81;
                         
                           pointLoads.Add(new PointLoad()
                            {
                                Guid = Guid.NewGuid(),
                                AssignedToElementGuid = element.Guid,
                                Direction = new Point3D(0, 0, -1),
                                LoadCaseGuid = loadCombination.Guid,
                                LoadType = LoadType.Force,
                                Placement = startPoint.DeepCopy(),
                                Value = force
                            });
                        }
                    }
                }

                // The end point is handled like the start point, so each bar yields zero, one or
                // two loads.
                var endPoint = truss.Mark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion, truss.Element.Placement);
                var endPointLocal = endPoint.TransformGlobalToLocal(element.Quaternion, element.Placement);
                if (plane.IsPointOnPlane(endPoint, 5))
                {
                    if (geometry.IsPointInside(endPointLocal))
                    {
                        if (!elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(element, endPointLocal))
                        {
                            var length = truss.Mark.Edge.GetLength();
                            var material = elementService.GetMaterial(truss.Element.Guid);
                            double density = 0;
                            if (material != null)
                            {
                                density = materialService.GetDensity(material);
                            }

                            var sectionPart = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(truss.Mark.StartSection);
                            var crossSectionArea = unitOfWork.SectionRepository.Get(sectionPart.First()).Geometry.Area();
                            var force = 0.5 * density * length * crossSectionArea * 9.81;

                           pointLoads.Add(new PointLoad()
                            {
                                Guid = Guid.NewGuid(),
                                AssignedToElementGuid = element.Guid,
                                Direction = new Point3D(0, 0, -1),
                                LoadCaseGuid = loadCombination.Guid,
                                LoadType = LoadType.Force,
                                Placement = endPoint.DeepCopy(),
                                Value = force
                            });
                        }
                    }
                }
            }

            return pointLoads;
        }

        /// <summary>
        /// Sums the dimension results on this element's lines into local forces and a moment. Each
        /// line's distributed values become two resultants placed at their eccentricity along the
        /// edge. momzneg gathers the negative part of each line's moment.
        /// </summary>
        private Point3D DimResultResultant(IElement element, ILoadCombination loadCombination, out double momzneg)
        {
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(loadCombination.Guid, element.Guid);

            double resX = 0;
            double resY = 0;
            double resMomentZ = 0;
            momzneg = 0;

            foreach (var dimensionResult in dimensionResults)
            {
                //Hvis det er et interiørdimensioneringsresultat
                if (elementService.GetGeometry(element, dimensionResult.LineIndex) != null)
                {
                    // Only results whose LineIndex yields a geometry reach this point; the others
                    // add nothing.
                    var edge = elementService.GetEdge(element, dimensionResult.LineIndex);
                    var contour = elementService.GetContour(element, dimensionResult.LineIndex);
                    // n1 is the unit vector along the edge from its first to its second point.
                    var n1 = new Point2D(edge.Points[0], edge.Points[1]).ConvertToUnitVector();
                    Point2D n2;
                    // n2 is perpendicular to n1: turned counter-clockwise when the contour is not
                    // clockwise, and clockwise otherwise.
                    if (!contour.Clockwise())
                    {
                        n2 = n1.DeepCopy().GetPerpendicularCounterClockwise();
                    }
                    else
                    {
                        n2 = n1.DeepCopy().GetPerpendicularClockwise();
                    }

                    //Resultanter langs kant
                    var n = dimensionResult.GetResultant(ForceType.ForceY);
                    var v = dimensionResult.GetResultant(ForceType.ForceX);
                    var momN = dimensionResult.ResultantMomentBetweenPoints(ForceType.ForceY, 0, dimensionResult.Length);
                    var momV = dimensionResult.ResultantMomentBetweenPoints(ForceType.ForceX, 0, dimensionResult.Length);
                    var momM = dimensionResult.GetResultantBetweenPoints(ForceType.MomentZ, 0, dimensionResult.Length);

                    //Differenter til horisontale og vertikale kræfter
                    const int normalDiferrence = -1;
                    const int shearDifference = 1;

                    var forceX = normalDiferrence * n * n1.X;
                    var forceY = normalDiferrence * n * n1.Y;
                    // The eccentricity is treated as an offset from the edge midpoint; adding
                    // Length/2 gives the distance from Points[0], where loc1 is interpolated. For
                    // Length 4 and eccentricity 0.5, e1 = 2.5, so loc1 lies 62.5 % of the way
                    // along the edge.
                    var e1 = LineResultFunction.Eccentricity(n, momN, 0, dimensionResult.Length) + dimensionResult.Length / 2;
                    var loc1 = new Point2D(edge.Points[0].X + (edge.Points[1].X - edge.Points[0].X) * e1 / dimensionResult.Length,edge.Points[0].Y + (edge.Points[1].Y - edge.Points[0].Y) * e1 / dimensionResult.Length);
                    // Moments use the same -Fx·y + Fy·x rule as the other resultants, with the
                    // edge points taken as given.
                    var momZ1 = (-forceX * loc1.Y) + (forceY * loc1.X);
                    
                    //Differenter til horisontale og vertikale kræfter
                    var shearForceX = shearDifference * v * n2.X;
                    var shearForceY = shearDifference * v * n2.Y;
                    var e2 = LineResultFunction.Eccentricity(v, momV, 0, dimensionResult.Length) + dimensionResult.Length / 2;
                    var loc2 = new Point2D(edge.Points[0].X + (edge.Points[1].X - edge.Points[0].X) * e2 / dimensionResult.Length, edge.Points[0].Y + (edge.Points[1].Y - edge.Points[0].Y) * e2 / dimensionResult.Length);
                    var momZ2 = (-shearForceX * loc2.Y) + (shearForceY * loc2.X);

                    resX += forceX+shearForceX;
                    resY += forceY+shearForceY;
                    // momM, the MomentZ integrated over the line, is added directly without an
                    // arm.
                    resMomentZ += momZ1 + momZ2 + momM;
                    // Only the negative part of each line's total is kept; LoadDifference
                    // subtracts this value.
                    momzneg += Math.Min(0, momZ1 + momZ2 + momM);
                }
            }
            
            return new Point3D(resX, resY, resMomentZ);
        }

        /// <summary>
        /// Projects loadValue, acting along loadDirection, onto the element's local x axis. The
        /// axis is found by mapping local (0,0) and (1,0) to global, and the result is the cosine
        /// of its angle to loadDirection times loadValue. For example, at 60° a value of 10 gives
        /// 5.
        /// </summary>
        private static double GetResultantX(IElement element, Point3D loadDirection, double loadValue)
        {
            var p1 = new Point2D(0.0, 0.0);
            var p2 = new Point2D(1.0, 0.0);
            var p3 = p1.TransformLocalToGlobal(element.Quaternion, element.Placement);
            var p4 = p2.TransformLocalToGlobal(element.Quaternion, element.Placement);
            var projectionAngle = new Point3D(p3, p4).AngleBetweenVectors(loadDirection);
            return Math.Cos(projectionAngle) * loadValue;
        }

        /// <summary>
        /// Same as GetResultantX for the local y axis, found from local (0,1).
        /// </summary>
        private static double GetResultantY(IElement element, Point3D loadDirection, double loadValue)
        {
            var p1 = new Point2D(0.0, 0.0);
            var p2 = new Point2D(0.0, 1.0);
            var p3 = p1.TransformLocalToGlobal(element.Quaternion, element.Placement);
            var p4 = p2.TransformLocalToGlobal(element.Quaternion, element.Placement);
            var projectionAngle = new Point3D(p3, p4).AngleBetweenVectors(loadDirection);
            return Math.Cos(projectionAngle) * loadValue;
        }

        /// <summary>
        /// Projects a moment vector onto the element's local z axis. The axis tip is (0,0,1)
        /// rotated by the quaternion and shifted by the placement, matching how the origin point1
        /// is mapped, so their difference is the local z axis in global terms.
        /// </summary>
        private static double GetMomentZ(IElement element, Point3D loadDirection, double loadValue)
        {
            var p1 = new Point2D(0.0, 0.0);
            var point1 = p1.TransformLocalToGlobal(element.Quaternion, element.Placement);
            var point2 = new Point3D(0, 0, 1).TransformPoint(element.Quaternion).Add(element.Placement);
            var projectionAngle = new Point3D(point1, point2).AngleBetweenVectors(loadDirection);
            return Math.Cos(projectionAngle) * loadValue;
        }

    }
}
