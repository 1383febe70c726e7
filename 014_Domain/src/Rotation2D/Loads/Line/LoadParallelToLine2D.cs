/*
 * Turns a 3D line load into its 2D part along the line, on the plane given by a quaternion, or
 * builds that part directly from points and values. The result is held as a Location2D plus a
 * LoadSegment2D, and the segment reads its points from that same location. Both public
 * constructors choose the order of the values before calling FixPointOrder, so the values end up
 * matching the fixed points. Almost every query just forwards to the segment or to the location.
 * Equality compares location, values and element guid, but not Guid.
 */
using System;
using System.Collections.Generic;
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Settings;

namespace Domain.Rotation2D.Loads.Line
{
    /// <summary>
    /// The part of a 3D line load that acts along the line itself (shear, or a moment about the
    /// plane's normal), on the plane given by the quaternion; the counterpart of NormalLineLoad2D.
    /// Its points are kept in fixed order, with the values swapped and negated when the order is
    /// turned, as NormalLineLoad2D does.
    /// Written from its callers (Get2DLineLoads, LoadMerge2D, PdfCanvasLineLoads, IGetLoadBuilder).
    /// </summary>
    public class LoadParallelToLine2D : ILineSegment2DLoad2D, ICloneable<LoadParallelToLine2D>, IEquatable<LoadParallelToLine2D>
    {
        /// <summary>
        /// Each new instance gets a fresh Guid, DeepCopy included. ShallowCopy keeps the same one.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();

        private readonly IDecimalSettings decimalSettings;

        private readonly Guid assignedToElementGuid;

        /// <summary>
        /// This is false only when the 3D constructor returns early. In that case Location and
        /// LoadSegment stay null, so the forwarding members need IsValid to be true first.
        /// </summary>
        private readonly bool isValid;

        public LoadParallelToLine2D(IDecimalSettings decimalSettings, ILineLoad3D lineLoad3D, Quaternion quaternion)
        {
            this.decimalSettings = decimalSettings;
            // A load along the plane's normal has no part in the plane.
            if (lineLoad3D == null || quaternion.GetForwardVector().Equals(lineLoad3D.Direction))
            {
                return;
            }

            List<Point2D> points = lineLoad3D.TransformPointsTo2D(quaternion);
            // Both points are rounded to 5 decimals before the point order is checked.
            Location = new Location2D(points[0].Round(5), points[1].Round(5));
            List<double> forceList = lineLoad3D.Force2DOnPlaneShear(quaternion.GetForwardVector());
            // The values must be chosen before FixPointOrder, because the segment reads the shared
            // location. On a reversed line the values are swapped and negated: forces 2 and 5
            // become -5 at the new start and -2 at the new end.
            LoadSegment = Location.IsPointOrderWrong()
                              ? new LoadSegment2D(decimalSettings, -forceList[1], -forceList[0], Location)
                              : new LoadSegment2D(decimalSettings, forceList[0], forceList[1], Location);
            Location.FixPointOrder();
            assignedToElementGuid = lineLoad3D.AssignedToElementGuid;
            isValid = true;
        }

        public LoadParallelToLine2D(IDecimalSettings decimalSettings, Point2D startPoint, Point2D endPoint, double startValue,
                                    double endValue, Guid assignedToElementGuid)
        {
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;
            Location = new Location2D(startPoint, endPoint);
            LoadSegment = Location.IsPointOrderWrong()
                              ? new LoadSegment2D(decimalSettings, -endValue, -startValue, Location)
                              : new LoadSegment2D(decimalSettings, startValue, endValue, Location);
            // Values 3 and 1 from (4,0) to (0,0) become -1 and -3 here if IsPointOrderWrong
            // reports that order as wrong.
            Location.FixPointOrder();
            isValid = true;
        }

        /// <summary>
        /// This constructor does no order check or swap, so it expects a location whose point order
        /// is already fixed.
        /// </summary>
        private LoadParallelToLine2D(IDecimalSettings decimalSettings, Location2D location, LoadSegment2D loadSegment, Guid assignedToElementGuid)
        {
            this.decimalSettings = decimalSettings;
            this.assignedToElementGuid = assignedToElementGuid;
            Location = location;
            LoadSegment = loadSegment;
            isValid = true;
        }

        public Location2D Location { get; }

        public LoadSegment2D LoadSegment { get; }

        public bool IsValid() => isValid;

        public bool AnyLoad() => LoadSegment.AnyLoad();

        public bool AnyLoad(int decimals) => LoadSegment.AnyLoad(decimals);

        public double GetAverage() => LoadSegment.GetAverage();

        public double GetAverageAbsolute() => LoadSegment.GetAverageAbsolute();

        public double GetStartValue() => LoadSegment.GetStartValue();

        public double GetEndValue() => LoadSegment.GetEndValue();

        public Point2D GetStartPoint() => Location.GetStartPoint();

        public Point2D GetEndPoint() => Location.GetEndPoint();

        public bool IsForceConstant() => LoadSegment.IsForceConstant();

        public bool IsForceConstant(int decimals) => LoadSegment.IsForceConstant(decimals);

        public double GetResultant() => LoadSegment.GetResultant();

        public double GetResultantAbsolute() => LoadSegment.GetResultantAbsolute();

        /// <summary>
        /// The default tolerance here is 2 decimals, not the decimal settings.
        /// </summary>
        public double GetLoadAtPoint(Point2D point) => GetLoadAtPoint(point, 2);

        public double GetLoadAtPoint(Point2D point, int decimalTolerance) => LoadSegment.GetLoadAtPoint(point, decimalTolerance);

        public Point2D GetResultantLocation() => LoadSegment.GetResultantLocation();

        /// <summary>
        /// This is the unit vector from the start point to the end point, so it follows the fixed
        /// point order.
        /// </summary>
        public Point2D GetDirection() => new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();

        public BoundingBox2D GetBoundingBox2D() => Location.GetBoundingBox2D();

        public Line2D GetLine() => Location.GetLine();

        public LineSegment2D GetLineSegment() => Location.GetLineSegment();

        public LoadParallelToLine2D DeepCopy()
        {
            var location = Location.DeepCopy();
            // The segment is built on the copied location, so the copy shares no points with the
            // original. The values are not swapped again.
            return new LoadParallelToLine2D(decimalSettings, location, new LoadSegment2D(decimalSettings, GetStartValue(), GetEndValue(), location), assignedToElementGuid);
        }

        /// <summary>
        /// The copy shares Location and LoadSegment, so SwitchDirection on one segment changes both
        /// objects.
        /// </summary>
        public LoadParallelToLine2D ShallowCopy() => (LoadParallelToLine2D) MemberwiseClone();

        public bool Equals(LoadParallelToLine2D other)
        {
            // Values match when they differ by less than 10 to the power of minus the
            // decimal-settings value.
            return other != null && Location.Equals(other.Location) && LoadSegment.Equals(other.LoadSegment) &&
                   assignedToElementGuid == other.assignedToElementGuid;
        }
    }
}
