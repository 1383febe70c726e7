/*
 * Fluent builder for a point moment. The chain runs insertion point, rotation direction, value,
 * then optional colour and multileader, and each step writes into one PointMoment. Construct
 * registers the builder with the shared point-moment force collector. That collector's
 * AbsoluteForce is passed as maxValue to every corner and SetGroup call, so the moments in it are
 * sized against a common value. Corner, group and create calls forward to the PointMoment and need
 * Construct to have run and an insertion point to have been set.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.Moment
{
    using System;
    using MultiLeader;
    using FluentPDF.Common;
    using FluentPDF.Common.Add;
    using FluentPDF.Common.PointBuilder;
    using FluentPDF.Common.Scaling;
    using Enum;
    using File;
    using Reference;

    internal sealed class PointMomentBuilder : CanvasObjectBuilder<IPointMomentBuilder>, IPointMomentBuilder, IAbsoluteForce
    {
        private ForceCollector forceCollector;
        private PointMoment pointMoment;
        private ForceMultiLeaderBuilder<IPointMomentBuilder> multiLeader;

        /// <summary>
        /// Both InsertionPoint overloads create the PointMoment that later setters write to, so
        /// calling a setter before either one throws a NullReferenceException.
        /// </summary>
        public IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>> InsertionPoint(double x, double y)
        {
            PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> PointBuilder = new PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>>(this, CanvasObject);
            PointBuilder.InsertionPoint(x, y);
            pointMoment = new PointMoment(CanvasObject, PointBuilder);
            return this;
        }

        /// <summary>
        /// Returns the PointBuilder so the position can be given relative to a named point; the
        /// moment already holds that builder and reads its location when drawing.
        /// </summary>
        public IRelativeToName<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> InsertionPoint()
        {
            PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> PointBuilder = new PointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>>(this, CanvasObject);
            pointMoment = new PointMoment(CanvasObject, PointBuilder);
            return PointBuilder;
        }

        public IValueBuilder<IPointMomentBuilder> ClockWise()
        {
            pointMoment.IsClockWise = true;
            return this;
        }

        public IValueBuilder<IPointMomentBuilder> CounterClockWise()
        {
            pointMoment.IsClockWise = false;
            return this;
        }

        public IPointMomentBuilder Value(double value)
        {
            // Stores the magnitude, so -5 and 5 give the same moment; the turning sense comes only
            // from ClockWise or CounterClockWise.
            pointMoment.AbsoluteValue = Math.Abs(value);
            return this;
        }

        public IPointMomentBuilder Color(FluentPDF.Enum.Color color)
        {
            pointMoment.Color = Conversion.Color(color);
            return this;
        }

        public IPointMomentBuilder Color(string hexColor)
        {
            pointMoment.Color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            // IsValid always returns true here, so this inverted fallback box (lower corner at
            // 1e9, upper at -1e9) is never returned for a moment.
            if (IsValid() == false)
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }
            else
            {
                return pointMoment.LeftLowerCorner(forceCollector.AbsoluteForce());
            }
        }

        public override PdfPoint RightTopCorner()
        {
            if (IsValid() == false)
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }
            else
            {
                return pointMoment.RightTopCorner(forceCollector.AbsoluteForce());
            }
        }

        public IForceMultiLeaderBuilder<IPointMomentBuilder> AddMultiLeader()
        {
            // A fresh Guid as group name gives this leader a no-overlap group of its own; calling
            // either overload again replaces the earlier leader.
            multiLeader = new ForceMultiLeaderBuilder<IPointMomentBuilder>(CanvasObject, this, Guid.NewGuid().ToString());
            return multiLeader;
        }

        public IForceMultiLeaderBuilder<IPointMomentBuilder> AddMultiLeader(string groupName)
        {
            // Passing the same group name to several builders puts their leaders into one
            // no-overlap group.
            multiLeader = new ForceMultiLeaderBuilder<IPointMomentBuilder>(CanvasObject, this, groupName);
            return multiLeader;
        }

        public double AbsoluteForce()
        {
            return pointMoment.AbsoluteForce();
        }

        public override bool IsValid()
        {
            return true;
        }

        public override void Create()
        {
            pointMoment.Create();
        }

        public override void SetGroup()
        {
            // multiLeader stays null unless AddMultiLeader was called, and in that case
            // PointMoment.SetGroup does nothing.
            pointMoment.SetGroup(multiLeader, forceCollector.AbsoluteForce());
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.PointMomentBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            // forceCollector is assigned only here, so the corner, Create and SetGroup calls need
            // Construct to have run first.
            forceCollector = CanvasObject.CanvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.PointMomentValues;
            forceCollector.Add(this);
            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            // Both scaling entry points do the same work for a moment.
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            // The offset from the original origin and the insertion point are scaled by the same
            // factor.
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            pointMoment.Scale(scalingFactor);
        }
    }
}
