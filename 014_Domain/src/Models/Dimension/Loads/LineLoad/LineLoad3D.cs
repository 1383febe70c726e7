/*
 * Models a load spread along the straight segment from Start to End, whose value changes linearly
 * from StartValue to EndValue and acts along the Direction vector. Direction is where the load
 * acts; GetDirection is the unit vector from Start to End. Most calculations rebuild length, slope
 * and the trapezoid area from those two end values, and GetResultant and AreaMomentAroundStart
 * feed the centroid and moment methods. Rotate, RotateToNewElementLocation,
 * SwapLineSegmentDirection, both SelectPart paths and ScaleForce change this instance and return
 * it. GetForceInDirection, RemovePartOfLineLoad and the split branch of SplitIntoPositiveNegative
 * work on DeepCopy results instead, so callers who need the original must copy before calling the
 * in-place methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.ElementDefinition;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    public class LineLoad3D : LineLoadDto, ILineLoad3D, IDto<LineLoadDto>
    {
        /// <summary>
        /// Default constructor for instantiating new objects
        /// </summary>
        public LineLoad3D()
        { }

        /// <summary>
        /// Start, End and Direction take the dto's point references rather than copies, so in-place
        /// methods such as Rotate also move the dto's points.
        /// </summary>
        public LineLoad3D(LineLoadDto dto)
        {
            Guid = dto.Guid;
            LoadCaseGuid = dto.LoadCaseGuid;
            AssignedToElementGuid = dto.AssignedToElementGuid;
            CoverOriginatedGuid = dto.CoverOriginatedGuid;
            LoadType = dto.LoadType;
            StartValue = dto.StartValue;
            EndValue = dto.EndValue;
            Start = dto.Start;
            End = dto.End;
            Direction = dto.Direction;
            Comment = dto.Comment;
        }

        public bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids)
        {
            return loadCaseGuids.Contains(LoadCaseGuid);
        }

        public bool AnyLoad()
        {
            return AnyLoad(6);
        }

        /// <summary>
        /// The threshold is 10^-decimals, for example 1e-6 for the default of 6; the load counts as
        /// present when either end's magnitude is strictly above it.
        /// </summary>
        public bool AnyLoad(int decimals)
        {
            return Math.Abs(StartValue) > Math.Pow(10, -decimals) || Math.Abs(EndValue) > Math.Pow(10, -decimals);
        }

        /// <summary>
        /// Returns the value at the provided point, if the point is not on the line it will return 0.
        /// </summary>
        public double GetLoadAtPoint(Point3D point)
        {
            return GetLoadAtPoint(point, 2);
        }

        /// <summary>
        /// Interpolates linearly by the straight distance from Start. For example, with Start
        /// (0,0,0), End (4,0,0) and values 2 and 10, the slope is 8/4 = 2, so the point (1,0,0)
        /// gives 2 + 2·1 = 4.
        /// </summary>
        public double GetLoadAtPoint(Point3D point, int decimalTolerance)
        {
            if (!this.IsOnSegment(point, decimalTolerance))
            {
                return 0;
            }

            var length = new Point3D(Start, End).GetLength();

            //Note (Total change / Delta X)
            var slope = (EndValue - StartValue) / length;

            //Note y + (m * x)
            return StartValue + slope * (new Point3D(Start, point).GetLength());
        }

        /// <summary>
        /// Returns the value closest to the point.
        /// </summary>
        public double GetLoadClosestToPoint(Point3D point)
        {
            // Projects the point onto the infinite line through the segment. Inside the segment
            // the value is interpolated with the 2-decimal default; outside it, the value at the
            // nearer end is returned, and an equal distance falls to EndValue.
            var pointOnLine = Get3DLine().NearestPointOnLine(point);

            if (this.IsOnSegment(pointOnLine))
            {
                return GetLoadAtPoint(pointOnLine);
            }

            if (new Point3D(this.Start, pointOnLine).GetLength() < new Point3D(this.End, pointOnLine).GetLength())
            {
                return this.StartValue;
            }

            return this.EndValue;
        }

        public double GetAverage()
        {
            return (this.StartValue + this.EndValue) / 2.0;
        }

        public double GetAverageAbsolute()
        {
            return Math.Abs(GetAverage());
        }

        public double GetStartValue()
        {
            return StartValue;
        }

        public double GetEndValue()
        {
            return EndValue;
        }

        public Point3D GetStartPoint()
        {
            return Start;
        }

        public Point3D GetEndPoint()
        {
            return End;
        }

        public bool IsForceConstant()
        {
            return IsForceConstant(6);
        }

        public bool IsForceConstant(int decimals)
        {
            var tolerance = Math.Pow(10, -decimals);
            return Math.Abs(StartValue - EndValue) < tolerance;
        }

        /// <summary>
        /// The trapezoid area is the average value times the length. Values 2 and 10 over a length
        /// of 4 give 6·4 = 24. Segments shorter than 1e-5 count as carrying no load.
        /// </summary>
        public double GetResultant()
        {
            var length = new Point3D(Start, End).GetLength();
            if (length < Math.Pow(10, -5))
            {
                return 0;
            }

            return this.GetAverage() * this.GetLength();
        }

        public double GetResultantAbsolute()
        {
            return Math.Abs(GetResultant());
        }

        /// <summary>
        /// returns the load between two points. This could be a negative value
        /// </summary>
        public double GetResultantBetweenPoints(Point3D point1, Point3D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
            {
                return 0;
            }

            var averageLoad = (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) / 2.0;
            return averageLoad * new Point3D(point1, point2).GetLength();
        }

        /// <summary>
        /// The centroid's distance from Start is the first moment divided by the resultant,
        /// measured along GetDirection. Values 2 and 10 over a length of 4 give 58.667 / 24 ≈
        /// 2.444, closer to the heavier end.
        /// </summary>
        public Point3D GetResultantLocation()
        {
            // With a resultant near zero the origin is returned instead of dividing by it.
            if ((Math.Abs(this.StartValue) < Math.Pow(10, -6) && Math.Abs(this.EndValue) < Math.Pow(10, -6))
                || Math.Abs(GetResultant()) < Math.Pow(10, -6))
            {
                return new Point3D();
            }

            var momentAroundStart = this.AreaMomentAroundStart();
            var distanceFromStart = momentAroundStart / GetResultant();

            return Start.DeepCopy().Add(GetDirection().Scale(distanceFromStart));
        }

        /// <summary>
        /// Equals Direction scaled by the trapezoid area; Direction is used as stored and is not
        /// normalised here.
        /// </summary>
        public Point3D GetResultantVector()
        {
            return GetStartForceVector().Add(GetEndForceVector()).Scale(this.GetLength() * 0.5);
        }

        /// <summary>
        /// Works on a copy. Both end values are multiplied by the dot product of the two
        /// directions, so a direction vector that is not a unit vector also scales the load by its
        /// own length.
        /// </summary>
        public ILineLoad3D GetForceInDirection(Point3D direction)
        {
            var newLoad = DeepCopy();
            var dotProduct = Direction.DotProduct(direction);
            newLoad.StartValue *= dotProduct;
            newLoad.EndValue *= dotProduct;
            newLoad.Direction = direction.DeepCopy();
            return newLoad;
        }

        /// <summary>
        /// Moves this load out of the old element frame and into the new one: subtract the old
        /// location, undo the old rotation, apply the new rotation, add the new location. Direction
        /// is only rotated, because it is a vector and not a position. The old quaternion is
        /// inverted on a copy, so the caller's instance keeps its value.
        /// </summary>
        public ILineLoad3D RotateToNewElementLocation(Point3D previouslyLocation, Quaternion previouslyRotation, Point3D newLocation,
            Quaternion newRotation)
        {
            var inversedPreviously = previouslyRotation.DeepCopy().Inverse();

            this.Start.Subtract(previouslyLocation).Rotate(inversedPreviously).Rotate(newRotation).Add(newLocation);
            this.End.Subtract(previouslyLocation).Rotate(inversedPreviously).Rotate(newRotation).Add(newLocation);
            this.Direction.Rotate(inversedPreviously).Rotate(newRotation);

            return this;
        }

        /// <summary>
        /// Reverses only the parameterisation: Direction is left alone, so the load in space stays
        /// the same while Start and End trade places.
        /// </summary>
        public ILineLoad3D SwapLineSegmentDirection()
        {
            var previousEnd = End;
            var previousStart = Start;

            Start = previousEnd;
            End = previousStart;

            var previousEndValue = EndValue;
            var previousStartValue = StartValue;

            StartValue = previousEndValue;
            EndValue = previousStartValue;
            return this;
        }

        /// <summary>
        /// Integrates x·(StartValue + slope·x) from 0 to the length, giving L³·slope/3 +
        /// L²·StartValue/2. Values 2 and 10 over a length of 4 give 42.667 + 16 = 58.667.
        /// </summary>
        public double AreaMomentAroundStart()
        {
            var length = this.GetLength();

            var slope = (EndValue - StartValue) / length;

            return Math.Pow(length, 3) * slope / 3.0 + Math.Pow(length, 2) * StartValue / 2.0;
        }

        /// <summary>
        /// Sets the start and end value to the overlapping part, if the provided points are on the line.
        /// </summary>
        public ILineLoad3D SelectPart(Point3D point1, Point3D point2)
        {
            return SelectPart(point1, point2, 6);
        }

        /// <summary>
        /// Both values are read from the original Start and End before either is overwritten,
        /// because GetLoadAtPoint depends on them. A point that lies off the segment is first
        /// clamped to the nearer end.
        /// </summary>
        public ILineLoad3D SelectPart(Point3D point1, Point3D point2, int decimalTolerance)
        {
            var start = point1.DeepCopy();
            var end = point2.DeepCopy();

            if (!Get3DLineSegment().IsOnSegment(point1).Tolerance(decimalTolerance))
            {
                // On a tie the first point snaps to Start and the second point snaps to End.
                start = point1.LengthToPoint(Start) <= point1.LengthToPoint(End) ? Start : End;
            }

            if (!Get3DLineSegment().IsOnSegment(point2).Tolerance(decimalTolerance))
            {
                end = point2.LengthToPoint(End) <= point2.LengthToPoint(Start) ? End : Start;
            }

            var yStart = GetLoadAtPoint(start, decimalTolerance);
            var yEnd = GetLoadAtPoint(end, decimalTolerance);

            // When the requested points run against Start to End, they are stored in reverse so
            // the trimmed load keeps its original orientation.
            if (GetDirection().DotProduct(new Point3D(start, end).ConvertToUnitVector()) < 0)
            {
                Start = end;
                End = start;

                StartValue = yEnd;
                EndValue = yStart;
                return this;
            }
            Start = start;
            End = end;

            StartValue = yStart;
            EndValue = yEnd;

            return this;
        }

        public ILineLoad3D SelectPart(LineSegment3D lineSegment3D)
        {
            return SelectPart(lineSegment3D, 5);
        }

        /// <summary>
        /// Only an overlap that yields exactly two parallel intersection points is trimmed. Any
        /// other result turns this load into a zero-valued load lying on copies of the given
        /// segment's points.
        /// </summary>
        public ILineLoad3D SelectPart(LineSegment3D lineSegment3D, int decimalTolerance)
        {
            var intersections = Get3DLineSegment().GetParallelIntersections(lineSegment3D, decimalTolerance);

            if (intersections.Count == 2)
            {
                return SelectPart(intersections[0], intersections[1], decimalTolerance);
            }

            StartValue = 0;
            EndValue = 0;
            Start = lineSegment3D.Point1.DeepCopy();
            End = lineSegment3D.Point2.DeepCopy();
            return this;
        }

        /// <summary>
        /// Removes the part of linesegment from the line load. If the part
        /// List is empty, this means the whole line segment lies ontop of the lineload.
        /// </summary>
        public IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D)
        {
            return RemovePartOfLineLoad(lineSegment3D, 6);
        }

        /// <summary>
        /// Each part takes this load's values at its own new ends; decimalTolerance decides how
        /// closely those ends must lie on the load.
        /// </summary>
        public IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D, int decimalTolerance)
        {
            var result = Get3DLineSegment().RemoveFromThis(lineSegment3D).ToleranceDefault();
            var selectedParts = new List<ILineLoad3D>();
            foreach (var segment in result)
            {
                var part = this.DeepCopy();
                part.Start = segment.Point1;
                part.End = segment.Point2;
                part.StartValue = GetLoadAtPoint(segment.Point1, decimalTolerance);
                part.EndValue = GetLoadAtPoint(segment.Point2, decimalTolerance);
                selectedParts.Add(part);
            }

            return selectedParts;
        }

        public List<Point2D> TransformPointsTo2D(Quaternion quaternion)
        {
            return new List<Point2D>()
            {
                this.Start.TransformToPoint2D(quaternion),
                this.End.TransformToPoint2D(quaternion),
            };
        }

        /// <summary>
        /// Returns the Y component of Direction, expressed in the frame built by LocalDirection and
        /// scaled by each end value in turn, as [start, end].
        /// </summary>
        public List<double> Force2DOnPlaneNormalToLine(Point3D forwardVector3D)
        {
            var localDirection = LocalDirection(forwardVector3D);
            return new List<double>()
            {
                localDirection.DeepCopy().Scale(StartValue).Y,
                localDirection.DeepCopy().Scale(EndValue).Y,
            };
        }

        /// <summary>
        /// Applies the trapezoid rule to the two normal components: their average times the segment
        /// length.
        /// </summary>
        public double Resultant2DOnPlaneNormalToLine(Point3D forwardVector3D)
        {
            return Force2DOnPlaneNormalToLine(forwardVector3D).Sum() / 2.0 * this.GetLength();
        }

        /// <summary>
        /// Same as the normal case, but using the X component of Direction in the local frame.
        /// </summary>
        public List<double> Force2DOnPlaneShear(Point3D forwardVector3D)
        {
            var localDirection = LocalDirection(forwardVector3D);
            return new List<double>()
            {
                 localDirection.DeepCopy().Scale(StartValue).X,
                 localDirection.DeepCopy().Scale(EndValue).X,
             };
        }

        public double Resultant2DOnPlaneShear(Point3D forwardVector3D)
        {
            return Force2DOnPlaneShear(forwardVector3D).Sum() / 2.0 * this.GetLength();
        }

        /// <summary>
        /// Returns null for a null element; otherwise each end point is mapped through the
        /// element's own 2D location.
        /// </summary>
        public LineSegment2D ProjectionLineLoadToElementLineSegment2D(IElement element)
        {
            if (element == null)
            {
                return null;
            }

            return LineSegment2D.NewLineSegment()
                                .Point1(element.Get2DLocation(Start))
                                .Point2(element.Get2DLocation(End));
        }

        /// <summary>
        /// Returns null when the two end values are equal within 1e-6, since a constant load has no
        /// single zero crossing. The crossing can lie outside the segment: values 2 and 6 over a
        /// length of 4 cross at x = -2, which gives alpha = -0.5, a point before Start.
        /// </summary>
        public Point3D GetLocationWhereValue0()
        {
            var diffY = Math.Abs(StartValue - EndValue);

            if (diffY < Math.Pow(10, -6))
            {
                return null;
            }

            // Positions are taken as distances along the segment from Start, then the zero
            // crossing of the value line is mapped back onto the segment by the fraction alpha.
            var xStart = 0.0;
            var xEnd = this.GetLength();

            var load2DLine = Line2D.NewLine().StartPoint(xStart, GetStartValue()).EndPoint(xEnd, GetEndValue());
            var xAxis = Line2D.NewLine().StartPoint(0, 0).EndPoint(1, 0);

            var intersection = load2DLine.GetIntersection(xAxis).ToleranceDefault();
            // For values -2 and 6 over a length of 4, the value line crosses at x = 1, so alpha =
            // 0.25 and the point lies a quarter of the way from Start.
            var alpha = (intersection.X - xStart) / (xEnd - xStart);

            return GetStartPoint().DeepCopy().Add(new Point3D(Start, End).Scale(alpha));
        }

        public Point3D GetStartForceVector()
        {
            return this.Direction.DeepCopy().Scale(this.StartValue);
        }

        public Point3D GetEndForceVector()
        {
            return this.Direction.DeepCopy().Scale(this.EndValue);
        }

        /// <summary>
        /// Signs that differ and are both clear of 1e-6 split the load at its zero point into two
        /// trimmed copies. For example, -2 to 6 over a length of 4 gives a part from 0 to 1 running
        /// from -2 to 0, and a part from 1 to 4 running from 0 to 6. The other branches return this
        /// instance, not a copy.
        /// </summary>
        public IEnumerable<ILineLoad3D> SplitIntoPositiveNegative()
        {
            if (StartValue.SameSign(EndValue))
            {
                return new List<ILineLoad3D>() { this };
            }

            var tolerance = Math.Pow(10, -6);

            if (Math.Abs(StartValue) < tolerance)
            {
                return new List<ILineLoad3D>() { this };
            }
            if (Math.Abs(EndValue) < tolerance)
            {
                return new List<ILineLoad3D>() { this };
            }

            var locationWhereYis0 = GetLocationWhereValue0();
            return new List<ILineLoad3D>() { DeepCopy().SelectPart(Start, locationWhereYis0), DeepCopy().SelectPart(locationWhereYis0, End) };
        }

        public ILineLoad3D ScaleForce(double scale)
        {
            StartValue *= scale;
            EndValue *= scale;
            return this;
        }

        /// <summary>
        /// Copies the Guid as well, so a copy still passes Equals against the original.
        /// </summary>
        public ILineLoad3D DeepCopy()
        {
            return new LineLoad3D()
            {
                Guid = Guid,
                LoadCaseGuid = LoadCaseGuid,
                AssignedToElementGuid = AssignedToElementGuid,
                CoverOriginatedGuid = CoverOriginatedGuid,
                LoadType = LoadType,
                StartValue = StartValue,
                EndValue = EndValue,
                Start = Start.DeepCopy(),
                End = End.DeepCopy(),
                Direction = Direction.DeepCopy(),
                Comment = Comment
            };
        }

        public Point3D GetDirection()
        {
            return new Point3D(Start, End).ConvertToUnitVector();
        }

        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(Start).Direction(GetDirection());
        }

        public LineSegment3D Get3DLineSegment()
        {
            return LineSegment3D.NewLineSegment().Point1(Start).Point2(End);
        }

        public BoundingBox3D GetBoundingBox3D()
        {
            return new BoundingBox3D(this.Start, this.End);
        }

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares Start, End and Direction, and
        /// in-place changes to one move the other.
        /// </summary>
        public ILineLoad3D ShallowCopy()
        {
            return (ILineLoad3D)this.MemberwiseClone();
        }
        /// <summary>
        /// Returns this same object, so later changes to the load also show in the returned dto.
        /// </summary>
        public LineLoadDto ConvertToDto()
        {
            return this;
        }

        public double GetMaximum()
        {
            return Math.Max(StartValue, EndValue);
        }

        public double GetMinimum()
        {
            return Math.Min(StartValue, EndValue);
        }

        public double GetAbsoluteMinimum()
        {
            return Math.Min(Math.Abs(StartValue), Math.Abs(EndValue));
        }

        public double GetAbsoluteMaximum()
        {
            return Math.Max(Math.Abs(StartValue), Math.Abs(EndValue));
        }

        /// <summary>
        /// Ignores this instance and formats the given loads. Values are written in the current
        /// culture.
        /// </summary>
        public string GetStringTable(IEnumerable<ILineLoad3D> elements)
        {
            var table = new TableStringBuilder<ILineLoad3D>();
            table.AddColumn("Guid", (lineLoad) => lineLoad.Guid.ToString());
            table.AddColumn("Assigned to", (lineLoad) => lineLoad.AssignedToElementGuid.ToString());
            table.AddColumn("Cover originate", (pointLoad) => pointLoad.CoverOriginatedGuid.ToString());
            table.AddColumn("Start point", (lineLoad) => lineLoad.Start.GetStringMessage());
            table.AddColumn("End point", (lineLoad) => lineLoad.End.GetStringMessage());
            table.AddColumn("Start value", (lineLoad) => lineLoad.StartValue.ToString(CultureInfo.CurrentCulture));
            table.AddColumn("End value", (lineLoad) => lineLoad.EndValue.ToString(CultureInfo.CurrentCulture));
            table.AddColumn("Direction", (lineLoad) => lineLoad.Direction.GetStringMessage());
            return table.CreateString(elements.ToList());
        }

        /// <summary>
        /// Builds a frame with the segment direction as its left vector and segment × forwardVector
        /// as its up vector, then expresses the load Direction in that frame as a 2D point.
        /// </summary>
        private Point2D LocalDirection(Point3D forwardVector)
        {
            var left = this.GetDirection();
            var up = left.DeepCopy().CrossProduct(forwardVector);
            var rotation = Quaternion.NewQuaternion().LeftVector(left).UpVector(up);
            return this.Direction.DeepCopy().TransformToPoint2D(rotation);
        }

        /// <summary>
        /// Moment loads already describe a moment, so the normalised Direction is scaled by the
        /// resultant. Other loads use r × F, where r runs from momentAround to the resultant
        /// location.
        /// </summary>
        public Point3D GetMomentAroundPoint(Point3D momentAround)
        {
            if (LoadType == LoadType.Moment)
            {
                return Direction.DeepCopy().ConvertToUnitVector().Scale(GetResultant());
            }

            // The resultant acts at its centroid; with zero load the location is the origin and
            // the vector is zero. Equal and opposite end values still leave a couple, the load's
            // first moment about Start.
            var moment = new Point3D(momentAround, GetResultantLocation()).CrossProduct(GetResultantVector());
            // The length guard keeps AreaMomentAroundStart from dividing by a near-zero length.
            // For values -3 and 3 over a length of 2, the resultant is 0 and the couple is 8 - 6 =
            // 2.
            if (Math.Abs(GetResultant()) < Math.Pow(10, -6) && this.GetLength() >= Math.Pow(10, -5))
            {
                moment.Add(GetDirection().CrossProduct(Direction).Scale(AreaMomentAroundStart()));
            }

            return moment;
        }

        /// <summary>
        /// Rotates the points and Direction in place by the same quaternion, with no translation.
        /// </summary>
        public ILineLoad3D Rotate(Quaternion quaternion)
        {
            Start.Rotate(quaternion);
            End.Rotate(quaternion);
            Direction.Rotate(quaternion);
            return this;
        }

        /// <summary>
        /// Uses a 12-decimal tolerance by default.
        /// </summary>
        public bool IsOnPlane(Plane plane)
        {
            return plane.IsOnPlane(Get3DLine(), 12);
        }

        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            return plane.IsOnPlane(Get3DLine(), decimalTolerance);
        }

        /// <summary>
        /// Values are compared within 1e-6 and points to 6 decimals; Comment takes no part in the
        /// comparison.
        /// </summary>
        public bool Equals(ILineLoad3D other)
        {
            if (other == null)
            {
                return false;
            }

            if (Guid != other.Guid)
            {
                return false;
            }

            if (LoadCaseGuid != other.LoadCaseGuid)
            {
                return false;
            }

            if (AssignedToElementGuid != other.AssignedToElementGuid)
            {
                return false;
            }

            if (CoverOriginatedGuid != other.CoverOriginatedGuid)
            {
                return false;
            }

            if (LoadType != other.LoadType)
            {
                return false;
            }

            if (Math.Abs(StartValue - other.StartValue) > Math.Pow(10, -6))
            {
                return false;
            }

            if (Math.Abs(EndValue - other.EndValue) > Math.Pow(10, -6))
            {
                return false;
            }

            if (!Start.Equals(other.Start, 6))
            {
                return false;
            }

            if (!End.Equals(other.End, 6))
            {
                return false;
            }

            if (!Direction.Equals(other.Direction, 6))
            {
                return false;
            }

            return true;
        }
    }
}
