/*
 * Writes fictitious bars into the StruXML model through a fluent builder. Only definitions whose
 * mark type is FictitiousBar are written. Each bar takes its end points from its 3D line segment,
 * and its local Y and normal from the up and forward vectors of the element quaternion. Truss
 * marks get axial stiffness, unit mass and ultimate compression and tension limits. Other marks
 * get bending and rotation stiffnesses plus start and end release conditions, and each chain ends
 * with BuildBar.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Fluent.StruXML;


namespace WelveTia.StruXML.Shells.Wall
{
    // ReSharper disable StringLiteralTypo

    public class FictitiousBarStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public FictitiousBarStruXMLBuilder(IFluentStruXML fluentStruXML) { this.fluentStruXML = fluentStruXML; }

        public void AddFictitiousBars(IEnumerable<IElementDefinition<IFictitiousBarMark>> bars)
        {
            // Definitions of any other mark type in the input are skipped without notice.
            foreach (var bar in bars.Where(x => x.Mark.Type == ElementType.FictitiousBar))
            {
                AddFictitiousBar(bar);
            }
        }

        private void AddFictitiousBar(IElementDefinition<IFictitiousBarMark> bar)
        {
            var lineSegment = bar.GetBarLineSegment3D();
            var startLocation = lineSegment.Point1;
            var endLocation = lineSegment.Point2;
            var localY = bar.Element.Quaternion.GetUpVector();
            var normal = bar.Element.Quaternion.GetForwardVector();
            if (bar.Mark.IsTruss)
            {
                // Truss branch: only axial stiffness, unit mass and the limits are set; bending
                // stiffness and end releases are not written.
                var truss = fluentStruXML.AddBar()
                             .SetName(bar.Element.Name)
                             .SetGuid(bar.Element.Guid)
                             .FictitiousBar()
                             .Truss()
                             .StartLocation(startLocation.X, startLocation.Y, startLocation.Z)
                             .EndLocation(endLocation.X, endLocation.Y, endLocation.Z)
                             .Normal(normal.X, normal.Y, normal.Z)
                             .SetLocalY(localY.X, localY.Y, localY.Z)
                             .SetNormalStiffness(bar.Mark.NormalStiffness)
                             .SetUnitMass(bar.Mark.UnitMass);

                // An empty compression list writes 0. Otherwise the first entry for the ultimate
                // combination is used, and First throws InvalidOperationException when the list
                // has no such entry.
                if (!bar.Mark.CompressionLimit.Any())
                    truss.SetCompression(0);
                else
                    truss.SetCompression(bar.Mark.CompressionLimit
                                                    .First(x => x.LoadCombinationType 
                                                                == LoadCombinationType.Ultimate)
                                                    .PlasticLimit);

                // Same rule as for compression: zero when the list is empty, and an exception when
                // the list has entries but none for the ultimate combination.
                if (!bar.Mark.TensionLimit.Any())
                    truss.SetTension(0);
                else
                    truss.SetTension(bar.Mark.TensionLimit
                                                .First(x => x.LoadCombinationType 
                                                            == LoadCombinationType.Ultimate)
                                                .PlasticLimit);

                // The truss builder is held in a variable because the limits are set conditionally
                // before BuildBar.
                truss.BuildBar();
            }
            else
            {
                // Non-truss branch: StartRelease and EndRelease each set six motion and rotation
                // conditions, and each Return steps one level up the fluent chain, so the final
                // two Returns lead back to the bar builder for BuildBar.
                fluentStruXML.AddBar()
                             .SetName(bar.Element.Name)
                             .SetGuid(bar.Element.Guid)
                             .FictitiousBar()
                             .Bar()
                             .StartLocation(startLocation.X, startLocation.Y, startLocation.Z)
                             .EndLocation(endLocation.X, endLocation.Y, endLocation.Z)
                             .Normal(normal.X, normal.Y, normal.Z)
                             .SetLocalY(localY.X, localY.Y, localY.Z)
                             .SetNormalStiffness(bar.Mark.NormalStiffness)
                             .SetFirstAxisBendingStiffness(bar.Mark.FirstAxisBendingStiffness)
                             .SetSecondAxisBendingStiffness(bar.Mark.SecondAxisBendingStiffness)
                             .SetRotationStiffness(bar.Mark.RotationStiffness)
                             .SetUnitMass(bar.Mark.UnitMass)
                             .SetEndConditions()
                             .StartRelease()
                             .MotionX(bar.Mark.StartEndCondition.MotionX)
                             .MotionY(bar.Mark.StartEndCondition.MotionY)
                             .MotionZ(bar.Mark.StartEndCondition.MotionZ)
                             .RotationX(bar.Mark.StartEndCondition.RotationX)
                             .RotationY(bar.Mark.StartEndCondition.RotationY)
                             .RotationZ(bar.Mark.StartEndCondition.RotationZ)
                             .Return()
                             .EndRelease()
                             .MotionX(bar.Mark.EndEndCondition.MotionX)
                             .MotionY(bar.Mark.EndEndCondition.MotionY)
                             .MotionZ(bar.Mark.EndEndCondition.MotionZ)
                             .RotationX(bar.Mark.EndEndCondition.RotationX)
                             .RotationY(bar.Mark.EndEndCondition.RotationY)
                             .RotationZ(bar.Mark.EndEndCondition.RotationZ)
                             .Return()
                             .Return()
                             .BuildBar();
            }
        }
    }
}
