/*
 * Draws point forces and point moments on the PDF canvas in plan coordinates, using the rotation
 * of the selected building location. It also adds one hide-layer button per load kind to the left
 * side panel. Create projects the placement to 2D and dispatches on LoadType. The force and moment
 * helpers skip loads whose magnitude falls under the rounding threshold from the PDF decimal
 * settings, and return whether anything was drawn. The two flags make AddButtonLayer add each
 * button at most once, until Clear resets them for a later drawing.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Common.Interfaces.Common;
using Common.InversionOfControl.Base;
using Common.Language.Mechanics;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.File;
using Common.Geometry;
using Common.ExtensionMethods;
using PREFAB.Print.Drawing.Elevation;
using WelveTia.Print.Drawing.Icons;

namespace WelveTia.Print.Drawing.Object.Load.Point
{
    public class PdfCanvasPointLoad : IClear<PdfCanvasPointLoad>
    {
        private readonly IPdfBuilder                 pdfBuilder;
        private readonly IBuildingSelector           buildingSelector;
        private readonly PdfIcons                    pdfIcons;
        private readonly PdfPointLoadToolTip         pdfPointLoadToolTip;
        private readonly ElevationLayeringService    elevationLayeringService;
        /// <summary>
        /// Supplies the localised button descriptions for point loads and moments.
        /// </summary>
        private readonly MechanicsLanguage           mechanicsLanguage = new();

        /// <summary>
        /// These flags are set only after a button is built. If a build throws, the flag stays
        /// false and the next call tries again.
        /// </summary>
        private bool pointLoadLayerIconAdded;
        private bool momentLoadLayerIconAdded;

        public PdfCanvasPointLoad(IPdfBuilder                 pdfBuilder,
                                  IBuildingSelector           buildingSelector,
                                  PdfIcons                    pdfIcons,
                                  PdfPointLoadToolTip         pdfPointLoadToolTip,
                                  ElevationLayeringService    elevationLayeringService)
        {
            this.pdfBuilder            = pdfBuilder;
            this.buildingSelector      = buildingSelector;
            this.pdfIcons              = pdfIcons;
            this.pdfPointLoadToolTip   = pdfPointLoadToolTip;
            this.elevationLayeringService  = elevationLayeringService;
        }

        /// <summary>
        /// Returns true only when a force or moment was actually drawn. layerNameTag receives the
        /// multileader tag, appendToToolTip adds one extra tooltip line, and the compression and
        /// action-equals-reaction flags only affect forces.
        /// </summary>
        public bool Create(IPointLoad pointLoad, string referenceName, string layerName, string layerNameTag = null, bool insertionPointEndArrowValue = false, bool isCompressionReaction = false, bool actionEqualReaction = false, string appendToToolTip = "", string multiLeaderGroup = "")
        {
            // The helpers read the quaternion again themselves. Here it is only needed for the
            // placement and the direction test.
            var planQuaternion = buildingSelector.Location.Get.Quaternion();
            var point = pointLoad.Placement.TransformToPoint2D(planQuaternion);

            switch (pointLoad.LoadType)
            {
                case LoadType.Force:

                    // A force whose direction equals the plan rotation's forward vector is not
                    // drawn, and Create reports false. The test uses Equals, so only a direction
                    // equal to that vector is caught here.
                    if (planQuaternion.GetForwardVector().Equals(pointLoad.Direction))
                    {
                        return false;
                    }
                    return CreateForce(point, pointLoad, referenceName, insertionPointEndArrowValue, isCompressionReaction, layerName, layerNameTag, actionEqualReaction, appendToToolTip, multiLeaderGroup);

                case LoadType.Moment:

                    return CreateMoment(point, pointLoad, referenceName, layerName, layerNameTag, appendToToolTip, multiLeaderGroup);

                // An unknown load type is logged before throwing. AddButtonLayer throws without
                // logging.
                default:
                    IoC.Logger.Error("Load type does not exist.");
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Resets both button flags and returns this so the call can be chained.
        /// </summary>
        public PdfCanvasPointLoad Clear()
        {
            pointLoadLayerIconAdded = false;
            momentLoadLayerIconAdded = false;
            return this;
        }
        /// <summary>
        /// Registers the given layer as hidden from the layer list. It then places a hide-layer
        /// button on that same layer, so toggling the button shows or hides the loads drawn there.
        /// </summary>
        public void AddButtonLayer(LoadType loadType, string layerName)
        {
            var canvas              = pdfBuilder.ContinueCanvas();
            // Both buttons anchor at the lower-left corner of the "LeftSidePanel" object, are
            // bottom-aligned, and reference that panel for placement.
            var pointLoadInfoIconPoint = pdfBuilder.ContinueCanvas().GetObjectPosition("LeftSidePanel").LeftLowerCorner();

            switch (loadType)
            {
                case LoadType.Force:

                    // A second call for the same kind returns before touching the canvas, so the
                    // layer and button are created once.
                    if (pointLoadLayerIconAdded)
                    {
                        return;
                    }

                    canvas.Layer.Name(layerName).HideInLayers().Build();
                    canvas.AddHideLayerButton()
                          .InsertionPoint(pointLoadInfoIconPoint.GetX(), pointLoadInfoIconPoint.GetY())
                          .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                          .SetBuildReference("LeftSidePanel")
                          .Icon(pdfIcons.PointLoad.GetNameReference()).Width(3).Height(1.2).Description(mechanicsLanguage.PointLoads.UppercaseFirst())
                          .AddToLayer(layerName)
                          .Build();

                    pointLoadLayerIconAdded = true;

                    break;

                case LoadType.Moment:

                    if (momentLoadLayerIconAdded)
                    {
                        return;
                    }

                    canvas.Layer.Name(layerName).HideInLayers().Build();
                    canvas.AddHideLayerButton()
                          .InsertionPoint(pointLoadInfoIconPoint.GetX(), pointLoadInfoIconPoint.GetY())
                          .VerticalAlignment(FluentPDF.Enum.VerticalAlignment.Bottom)
                          .SetBuildReference("LeftSidePanel")
                          .Icon(pdfIcons.PointMomentIcon.GetNameReference()).Width(3).Height(1.3).Description(mechanicsLanguage.Moments.UppercaseFirst())
                          .AddToLayer(layerName)
                          .Build();

                    momentLoadLayerIconAdded = true;

                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
            }
        }

        /// <summary>
        /// Draws one point force in green, or in orange when isCompression is set.
        /// insertionPointEndArrowValue puts the insertion point at the line end of the arrow.
        /// </summary>
        private bool CreateForce(Point2D point, IPointLoad pointLoad, string referenceName, bool insertionPointEndArrowValue, bool isCompression, string layerName, string layerNameTag, bool actionEqualReaction = false, string appendToToolTip = "", string multiLeaderGroup = "")
        {
            var planQuaternion          = buildingSelector.Location.Get.Quaternion();
            var angle                   = pointLoad.Get2DRotationAngle(planQuaternion);
            var load2D                  = pointLoad.GetRotatedLoad2D(planQuaternion);
            // The threshold is ten to the minus decimal-rounding digits. With 2 digits it is 0.01,
            // so a load length of 0.004 is skipped and false is returned. A length exactly at the
            // threshold is still drawn.
            if (Math.Abs(load2D.GetLength()) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                return false;
            }

            // When tooltips are disabled, ForceToolTip returns null. A StringBuilder built from
            // null starts empty, so the tooltip then holds only any appended text.
            var forceToolTip            = new System.Text.StringBuilder(pdfPointLoadToolTip.ForceToolTip(load2D.DeepCopy(), point.DeepCopy()));
            if (!string.IsNullOrWhiteSpace(appendToToolTip))
            {
                forceToolTip.AppendLine().Append(appendToToolTip);
            }

            var force = pdfBuilder.ContinueCanvas().AddStructure.Forces.PointForce()                          
                                                            .InsertionPoint(point.X, point.Y)
                                                            .Value(load2D.GetLength())
                                                            .Rotate(angle)
                                                            .ReferenceForThis(referenceName)
                                                            .Color(isCompression ? FluentPDF.Enum.Color.Orange : FluentPDF.Enum.Color.Green)
                                                            .Action
                                                            .ToolTip(forceToolTip, FluentPDF.Common.Fonts.Regular)
                                                            .IsCompression(isCompression)
                                                            .ActionEqualReaction(actionEqualReaction)
                                                            .AddToLayer(layerName)
                                                            .InsertionPointAtLineEnd(insertionPointEndArrowValue)
                                                            .SetZIndex(this.elevationLayeringService.PointLoadsZIndex);

            // The tag is added whenever layerName is non-blank and is placed on layerNameTag. Its
            // text is "Q = " followed by the absolute load length and " kN".
            if (!string.IsNullOrWhiteSpace(layerName))
            {
                 force.AddMultiLeader(multiLeaderGroup)
                    .AddToLayer(layerNameTag)
                    .Append("Q").AppendEqual().Append(Math.Abs(load2D.GetLength())).Append(" kN")
                    .Build();
            }

            // Build runs after the optional multileader so that the tag belongs to this force.
            force.Build();

            return true;
        }
        /// <summary>
        /// Draws one point moment. The sign of the rotated moment chooses the arrow direction, and
        /// its absolute value is used in the tag.
        /// </summary>
        private bool CreateMoment(Point2D point, IPointLoad pointLoad, string referenceName, string layerName, string layerNameTag, string appendToToolTip = "", string multiLeaderGroup = "")
        {
            var planQuaternion = buildingSelector.Location.Get.Quaternion();
            var load = pointLoad.GetRotatedMomentLoad(planQuaternion);

            // Here the magnitude must be strictly greater than the threshold, so a moment exactly
            // at it is not drawn. With 2 digits, a moment of -0.5 passes, since 0.5 > 0.01.
            if (Math.Abs(load) > Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                var momentToolTip = new System.Text.StringBuilder(pdfPointLoadToolTip.MomentToolTip(load, point.DeepCopy()));
                if (!string.IsNullOrWhiteSpace(appendToToolTip))
                {
                    momentToolTip.AppendLine().Append(appendToToolTip);
                }

                // Counterclockwise is the default. The sign check below switches it for negative
                // moments.
                var moment = pdfBuilder.ContinueCanvas().AddStructure.Forces.PointMoment().InsertionPoint(point.X, point.Y).CounterClockWise()
                                                               .Value(load)
                                                               .Color(FluentPDF.Enum.Color.Green)
                                                               .AddToLayer(layerName)
                                                               .Action
                                                               .ToolTip(momentToolTip, FluentPDF.Common.Fonts.Regular).SetZIndex(elevationLayeringService.PointLoadsZIndex);
                // For example, a load of -3 is drawn clockwise and tagged "M = 3 kNm". A load of 3
                // stays counterclockwise with the same tag.
                if (0 > load)
                {
                    moment.ClockWise();
                }

                if (!string.IsNullOrWhiteSpace(layerName))
                {
                    moment.AddMultiLeader(multiLeaderGroup)
                        .AddToLayer(layerNameTag)
                        .Append("M").AppendEqual().Append(Math.Abs(load)).Append(" kNm")
                        .Build();
                }

                moment.Build();

                return true;
            }

            // Reached only when the moment is at or under the threshold.
            return false;
        }      
    }
}
