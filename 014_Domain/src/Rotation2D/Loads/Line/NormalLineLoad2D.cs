/*
 * Represents a line load in the 2D plane normal to a line, built either by projecting an
 * ILineLoad3D through a quaternion or from given points and end intensities. Both public
 * constructors check the point order before FixPointOrder normalizes it, and they swap and negate
 * the end values when the order is wrong. Most queries forward to LoadSegment or Location, and the
 * rest combine these with geometry extensions. A 3D load that cannot be projected still yields an
 * object, but IsValid reports false.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Enum;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.DataTransferObject.Enums;
using Domain.Interfaces;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Settings;

namespace Domain.Rotation2D.Loads.Line
{
    public class NormalLineLoad2D : ILineSegment2DLoad2D, ICloneable<NormalLineLoad2D>, IEquatable<NormalLineLoad2D>
    {
        /// <inheritdoc />
        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>
        /// Handed to every LoadSegment2D built here and passed on to copies.
        /// </summary>
        private readonly IDecimalSettings decimalSettings;

        /// <summary>
        /// This is just used to store information about element to which this belong.
        /// </summary>
        private readonly Guid assignedToElementGuid;

        /// <summary>
        /// Starts false; only Rotate's force path or the point-based constructor sets it true. The
        /// private constructor leaves it false, so DeepCopy copies it explicitly.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Creates <see cref="NormalLineLoad2D"/> based on projection on the normal to given line. It rounds point on 5 decimals (<see cref="Common.Geometry.Point2D.Round"/>)
        /// </summary>
        /// <param name="decimalSettings"></param>
        /// <param name="lineLoad3D"></param>
        /// <param name="quaternion"></param>
        public NormalLineLoad2D(IDecimalSettings decimalSettings, ILineLoad3D lineLoad3D, Quaternion quaternion)
        {
            // Must be set before Rotate, which passes decimalSettings to the LoadSegment2D it
            // creates.
            this.decimalSettings = decimalSettings;
            Rotate(lineLoad3D, quaternion);
            // On an invalid load the method returns early, so FixPointOrder is skipped and
            // assignedToElementGuid stays Guid.Empty. Location is null if Rotate rejected the
            // input, and LoadSegment is null for non-force loads. Callers should check IsValid
            // first.
            if (isValid == false) return;
            Location.FixPointOrder();
            assignedToElementGuid = lineLoad3D.AssignedToElementGuid;
        }

        public NormalLineLoad2D(IDecimalSettings decimalSettings, Point2D startPoint, Point2D endPoint, double startValue,
                            double endValue, Guid assignedToElementGuid)
        {
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;
            Location = new Location2D(startPoint, endPoint);
            // Example: with start value 2, end value 5 and a wrong point order, the segment gets
            // -5 at the start and -2 at the end, matching the points after they are reordered.
            LoadSegment = Location.IsPointOrderWrong()
                              ? new LoadSegment2D(decimalSettings, -endValue, -startValue, Location)
                              : new LoadSegment2D(decimalSettings, startValue, endValue, Location);
            // The order check above has to run first, because the swap decision depends on the
            // points as they were given. LoadSegment holds this same Location object.
            Location.FixPointOrder();
            isValid = true;
        }

        private NormalLineLoad2D(IDecimalSettings decimalSettings, Location2D location, LoadSegment2D loadSegment, Guid assignedToElementGuid)
        {
            // Takes the given Location and LoadSegment objects as they are, with no order check or
            // fix.
            Location = location;
            LoadSegment = loadSegment;
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;
        }

        /// <inheritdoc />
        public Location2D Location { get; private set; }

        /// <inheritdoc />
        public LoadSegment2D LoadSegment { get; private set; }

        /// <inheritdoc />
        public bool IsValid()
        {
            return isValid;
        }

        /// <inheritdoc />
        public bool AnyLoad()
        {
            return LoadSegment.AnyLoad();
        }

        /// <inheritdoc />
        public bool AnyLoad(int decimals)
        {
            return LoadSegment.AnyLoad(decimals);
        }

        /// <inheritdoc />
        public double GetAverage()
        {
            return LoadSegment.GetAverage();
        }


        /// <inheritdoc />
        public double GetAverageAbsolute()
        {
            return LoadSegment.GetAverageAbsolute();
        }

        /// <inheritdoc />
        public double GetStartValue()
        {
            return LoadSegment.GetStartValue();
        }

        /// <inheritdoc />
        public double GetEndValue()
        {
            return LoadSegment.GetEndValue();
        }

        /// <inheritdoc />
        public Point2D GetStartPoint()
        {
            return Location.GetStartPoint();
        }

        /// <inheritdoc />
        public Point2D GetEndPoint()
        {
            return Location.GetEndPoint();
        }

        /// <inheritdoc />
        public bool IsForceConstant()
        {
            return LoadSegment.IsForceConstant();
        }

        /// <inheritdoc />
        public bool IsForceConstant(int decimals)
        {
            return LoadSegment.IsForceConstant(decimals);
        }

        /// <inheritdoc />
        public double GetResultant()
        {
            return LoadSegment.GetResultant();
        }

        /// <inheritdoc />
        public double GetResultantAbsolute()
        {
            return LoadSegment.GetResultantAbsolute();
        }

        /// <inheritdoc />
        public double GetLoadAtPoint(Point2D point)
        {
            // A tolerance of 2 decimals is used when deciding whether the point lies on the load.
            return GetLoadAtPoint(point: point, decimalTolerance: 2);
        }

        /// <inheritdoc />
        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            return LoadSegment.GetLoadAtPoint(point, decimalTolerance);
        }

        /// <inheritdoc />
        public double GetLoadClosestToPoint(Point2D point)
        {
            // Projects the point onto the infinite line. Example: for a segment from (0,0) to
            // (4,0) and the point (6,1), the projection (6,0) is off the segment. Its distance to
            // the start is 6 and to the end is 2, so the end value is returned. When the two
            // distances are equal, the end value wins.
            Point2D nearest_point = this.GetLine().NearestPointOnLine(point);
            if (this.IsOnSegment(nearest_point))
            {
                return this.GetLoadAtPoint(nearest_point);
            }

            return ((new Point2D(this.GetStartPoint(), nearest_point).GetLength() <
                     new Point2D(this.GetEndPoint(), nearest_point).GetLength())
                ? this.GetStartValue()
                : this.GetEndValue());
        }

        /// <inheritdoc />
        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            // If either point lies off the segment, the result is 0 rather than a partial
            // resultant.
            if (this.IsOnSegment(point1, decimalTolerance) == false ||
                this.IsOnSegment(point2, decimalTolerance) == false)
            {
                return 0d;
            }

            // The mean of the two end intensities times the length. For example, loads 2 and 4
            // over length 3 give 9.
            return ((this.GetLoadAtPoint(point1, decimalTolerance) + this.GetLoadAtPoint(point2, decimalTolerance))) / 2 *
                   new Point2D(point1, point2).GetLength();
        }

        /// <inheritdoc />
        public Point2D GetResultantLocation()
        {
            return LoadSegment.GetResultantLocation();
        }

        /// <inheritdoc />
        public Point2D GetDirection()
        {
            // After FixPointOrder this follows the normalized order, not necessarily the order
            // given to the constructor.
            return new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();
        }

        /// <inheritdoc />
        public BoundingBox2D GetBoundingBox2D()
        {
            return Location.GetBoundingBox2D();
        }

        public NormalLineLoad2D DeepCopy()
        {
            // The copy shares the same Location and LoadSegment instances and gets a new Guid from
            // the property initializer.
            NormalLineLoad2D copy = new NormalLineLoad2D(decimalSettings, Location, LoadSegment, assignedToElementGuid);
            copy.isValid = isValid;
            return copy;
        }

        public NormalLineLoad2D ShallowCopy()
        {
            // MemberwiseClone keeps the same Guid, isValid and references.
            return (NormalLineLoad2D) MemberwiseClone();
        }

        public bool Equals(NormalLineLoad2D other)
        {
            if (other == null)
            {
                return false;
            }

            // Guid and isValid are not compared, so a DeepCopy equals its source even though its
            // Guid differs.
            return Location.Equals(other.Location) &&
                   LoadSegment.Equals(other.LoadSegment) &&
                   assignedToElementGuid == other.assignedToElementGuid;
        }

        /// <inheritdoc />
        public Line2D GetLine()
        {
            return Location.GetLine();
        }

        /// <inheritdoc />
        public LineSegment2D GetLineSegment()
        {
            return Location.GetLineSegment();
        }

        /// <summary>
        /// Rotates the line load (<see cref="ILineLoad3D"/>) into 2D coordinates based in direction of the direction.
        /// </summary>
        /// <param name="lineLoad3D">load to be rotated</param>
        /// <param name="quaternion">quaternion with the line direction. (quaternion must be in global coordinates)</param>
        private void Rotate(ILineLoad3D lineLoad3D, Quaternion quaternion)
        {
            isValid = true;
            // A null load, or one whose direction equals the quaternion's forward vector, is
            // marked invalid before any point transform.
            if (lineLoad3D == null || quaternion.GetForwardVector().Equals(lineLoad3D.Direction))
            {
                isValid = false;
                return;
            }

            List<Point2D> points = lineLoad3D.TransformPointsTo2D(quaternion);
            // Both projected points are rounded to 5 decimals before the order check.
            Location = new Location2D(points[0].Round(5), points[1].Round(5));

            string operationNotYetSupported = "Moment line loads is not yet supported";
            // This dialog is created on every call but shown only in the Moment case; the default
            // case builds its own dialog.
            MessageBoxDialogViewModel messageVM = new MessageBoxDialogViewModel
            {
                Title = "Not supported yet",
                CancelText = "OK",
            };

            switch (lineLoad3D.LoadType)
            {
                case LoadType.Force:
                    List<double> forceList = lineLoad3D.Force2DOnPlaneNormalToLine(quaternion.GetForwardVector());
                    // Same swap-and-negate rule as the point-based constructor. The two force
                    // values are read as start and end intensities.
                    LoadSegment =  Location.IsPointOrderWrong()
                                      ? new LoadSegment2D(decimalSettings, -forceList[1], -forceList[0], Location)
                                      : new LoadSegment2D(decimalSettings, forceList[0], forceList[1], Location);

                    // Returning here skips the isValid = false at the end, so only force loads
                    // remain valid.
                    return;
                case LoadType.Moment:
                    string text = $"Moment line loads is not yet supported";
                    messageVM.MessageStringBuilder.Append(operationNotYetSupported);
                    // The dialog is shown during construction, so projecting a moment load through
                    // the constructor raises UI. The message is also logged, and the load ends up
                    // invalid.
                    IoC.UI.ShowMessageThreadSafe(messageVM);
                    IoC.Logger.Error(text);
                    break;
                default:
                    string message = "Unknown type of load.";
                    MessageBoxDialogViewModel messageNotSupported = new MessageBoxDialogViewModel
                    {
                        Title = "Load type isValid",
                        CancelText = "OK",
                    };
                    messageNotSupported.MessageStringBuilder.Append(message);
                    IoC.UI.ShowMessageThreadSafe(messageNotSupported);
                    // The log entry includes the 3D load's Guid, so the failing load can be
                    // traced.
                    IoC.Logger.Error($"Unknown type of Load for line load with the Guid {lineLoad3D.Guid}");
                    break;
            }

            // Reached after the Moment and unknown-type cases, which leaves Location set but
            // LoadSegment unassigned.
            isValid = false;
        }
    }
}
