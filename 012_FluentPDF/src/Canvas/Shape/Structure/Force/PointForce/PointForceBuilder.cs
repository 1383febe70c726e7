/*
 * Fluent builder for a point force. Each setter writes into one PointForce created by
 * InsertionPoint, and Construct registers the builder with the shared point-force collector.
 * Corners, Create and SetGroup forward to the PointForce together with the collector's
 * AbsoluteForce, so every force in that collector is drawn against a common value. A force whose
 * converted size is almost zero is invalid and reports an inverted bounding box.
 */
namespace FluentPDF.Canvas.Shape.Structure.Force.PointForce
{
    using System;
    using FluentPDF.Common;
    using FluentPDF.Common.Add;
    using FluentPDF.Common.PointBuilder;
    using Enum;
    using File;
    using MultiLeader;
    using Reference;

    internal sealed class PointForceBuilder : CanvasObjectBuilder<IPointForceBuilder>, IPointForceBuilder, IAbsoluteForce
    {
        private ForceCollector forceCollector;
        private PointForce pointForce;
        private PointForceMultiLeaderBuilder multiLeader;

        /// <summary>
        /// Either InsertionPoint overload creates the PointForce, so setters called before it meet
        /// a null field.
        /// </summary>
        public IPointForceBuilder InsertionPoint(double x, double y)
        {
            PointBuilder<IPointForceBuilder> PointBuilder = new PointBuilder<IPointForceBuilder>(this, CanvasObject);
            PointBuilder.InsertionPoint(x, y);
            pointForce = new PointForce(CanvasObject, PointBuilder);
            return this;
        }

        /// <summary>
        /// Returns the PointBuilder so the position can be given relative to a named point.
        /// </summary>
        public IRelativeToName<IPointForceBuilder> InsertionPoint()
        {
            PointBuilder<IPointForceBuilder> PointBuilder = new PointBuilder<IPointForceBuilder>(this, CanvasObject);
            pointForce = new PointForce(CanvasObject, PointBuilder);
            return PointBuilder;
        }

        public IPointForceBuilder Rotate(double inputRotation)
        {
            // The stored angle is turned by half a turn; an input of 0 is kept as π.
            pointForce.Rotation = inputRotation + Math.PI;
            return this;
        }

        public IPointForceBuilder Value(double value)
        {
            // Kept with its sign, unlike a moment's value, which is stored as a magnitude.
            pointForce.Value = value;
            return this;
        }

        public IPointForceBuilder IsCompression(bool isCompression = true)
        {
            pointForce.IsCompression = isCompression;
            return this;
        }

        public IPointForceBuilder InsertionPointAtLineEnd(bool isInsertionPointAtLineEnd = true)
        {
            pointForce.InsertionPointAtLineEnd = isInsertionPointAtLineEnd;
            return this;
        }

        public IPointForceBuilder Color(FluentPDF.Enum.Color color)
        {
            pointForce.Color = Conversion.Color(color);
            return this;
        }

        public IPointForceBuilder Color(string hexColor)
        {
            pointForce.Color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public IPointForceBuilder ActionEqualReaction(bool actionIsEqualToReaction = true)
        {
            pointForce.ActionIsEqualToReaction = actionIsEqualToReaction;
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            // An invalid force returns an inverted box with the lower corner at 1e9 and the upper
            // at -1e9.
            if (IsValid() == false)
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }
            else
            {
                return pointForce.LeftLowerCorner(forceCollector.AbsoluteForce());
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
                return pointForce.RightTopCorner(forceCollector.AbsoluteForce());
            }
        }

        public IPointForceMultiLeaderBuilder AddMultiLeader()
        {
            // The unnamed leader creates a fresh Guid group for itself; calling AddMultiLeader
            // again replaces the earlier leader.
            multiLeader = new PointForceMultiLeaderBuilder(CanvasObject, this);
            return multiLeader;
        }

        public IPointForceMultiLeaderBuilder AddMultiLeader(string groupName)
        {

            multiLeader = new PointForceMultiLeaderBuilder(CanvasObject, this, groupName);
            return multiLeader;
        }

        public double AbsoluteForce()
        {
            return pointForce.AbsoluteForce();
        }

        public override bool IsValid()
        {
            // The value is converted with itself as the maximum and divided by PointToMillimeter;
            // a magnitude below 1e-6 marks the force as invalid.
            if (Math.Abs(CanvasObject.PdfBuilder.Settings.Sizes.ConvertPointForce(pointForce.Value, pointForce.Value) / Conversion.PointToMillimeter) < Math.Pow(10, -6))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override void Create()
        {
            // Create and SetGroup both pass the collector's value, so this force is sized against
            // the same value as the others in the collector.
            pointForce.Create(forceCollector.AbsoluteForce());
        }

        public override void SetGroup()
        {
            // multiLeader stays null unless AddMultiLeader was called, and it is passed on as is.
            pointForce.SetGroup(forceCollector.AbsoluteForce(), multiLeader);
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.PointForceBuilder;
        }

        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            SetBuilder(this, canvasObject);
            // forceCollector is assigned only here, so corner, Create and SetGroup calls need
            // Construct to have run first.
            forceCollector = CanvasObject.CanvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.PointForceValues;
            forceCollector.Add(this);
            return this;
        }

        public override void ScaleEverything(double scalingFactor)
        {
            // Both scaling entry points do the same work; only the PointForce is scaled here.
            ScaleEverythingExceptFontSize(scalingFactor);
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            pointForce.Scale(scalingFactor);
        }
    }
}
