/*
 * Builds a line load fluently: every setter writes straight into one LineLoadForce object and
 * returns the builder, so the optional calls can chain in any order. Construct must run first. It
 * creates that force object, registers the builder with the canvas object and adds the builder to
 * the line-load force collector. The collector's absolute force feeds both bounding-box queries.
 * SetGroup hands any multi-leader to the force, and Create lets the force draw itself.
 */
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.MultiLeader;
using FluentPDF.Common;
using FluentPDF.Common.Add;
using System;

namespace FluentPDF.Canvas.Shape.Structure.Force.LineLoad
{
    /// <summary>
    /// Besides building, it answers IAbsoluteForce with the magnitude its LineLoadForce computes.
    /// </summary>
    internal sealed class LineLoadBuilder : CanvasObjectBuilder<ILineLoadBuilder>, ILineLoadBuilder, IAbsoluteForce
    {
        /// <summary>
        /// Taken from the structure's force facade in Construct, and this builder is added to it
        /// there; the corner queries read its absolute force rather than this load's own.
        /// </summary>
        private ForceCollector forceCollector;
        private LineLoadForce lineLoad;
        /// <summary>
        /// Stays null until AddMultiLeader runs; a later AddMultiLeader call replaces it, and
        /// SetGroup passes it on as it is, null included.
        /// </summary>
        private ForceMultiLeaderBuilder<ILineLoadBuilder> multiLeader;

        /// <summary>
        /// Both points live in the LineLoadForce's own point builders; the returned stage continues
        /// the chain toward the end point.
        /// </summary>
        public IEndPointBuilder<ILineLoadBuilder> StartPoint(double x, double y)
        {
            return lineLoad.StartPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<IEndPointBuilder<ILineLoadBuilder>> StartPoint()
        {
            return lineLoad.StartPoint;
        }

        public ILineLoadBuilder EndPoint(double x, double y)
        {
            return lineLoad.EndPoint.InsertionPoint(x, y);
        }

        public IRelativeToName<ILineLoadBuilder> EndPoint()
        {
            return lineLoad.EndPoint;
        }

        public ILineLoadBuilder Color(FluentPDF.Enum.Color color)
        {
            lineLoad.Color = Conversion.Color(color);
            return this;
        }

        public ILineLoadBuilder Color(string hexColor)
        {
            lineLoad.Color = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public ILineLoadBuilder StartValue(double value)
        {
            lineLoad.StartValue = value;
            return this;
        }

        public ILineLoadBuilder EndValue(double value)
        {
            lineLoad.EndValue = value;
            return this;
        }

        /// <summary>
        /// Called without an argument this clears the tension flag, because the default is false.
        /// </summary>
        public ILineLoadBuilder IsStartValueTension(bool isStartValueTension = false)
        {
            lineLoad.IsStartValueTension = isStartValueTension;
            return this;
        }

        public ILineLoadBuilder IsEndValueTension(bool isEndValueTension = false)
        {
            lineLoad.IsEndValueTension = isEndValueTension;
            return this;
        }

        public ILineLoadBuilder CompressionColor(FluentPDF.Enum.Color color)
        {
            lineLoad.CompressionColor = Conversion.Color(color);
            return this;
        }

        public ILineLoadBuilder CompressionColor(string hexColor)
        {
            lineLoad.CompressionColor = Conversion.HEXToRGB(hexColor);
            return this;
        }

        public ILineLoadBuilder TensionColor(FluentPDF.Enum.Color color)
        {
            lineLoad.TensionColor = Conversion.Color(color);
            return this;
        }

        public ILineLoadBuilder TensionColor(string hexColor)
        {
            lineLoad.TensionColor = Conversion.HEXToRGB(hexColor);
            return this;
        }

        /// <summary>
        /// Unlike the tension setters, the default here is true.
        /// </summary>
        public ILineLoadBuilder AddReactionEqualActionIcon(bool reactionEqualActionICon = true)
        {
            lineLoad.AddReactionEqualActionICon = reactionEqualActionICon;
            return this;
        }

        /// <summary>
        /// With a point missing, it returns a corner at 1e9 on both axes, which loses any minimum
        /// taken against a real corner; otherwise the force derives its extent from the collector's
        /// absolute force.
        /// </summary>
        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            return lineLoad.LeftLowerCorner(forceCollector.AbsoluteForce());
        }

        /// <summary>
        /// Mirrors LeftLowerCorner: an unset load gives -1e9 on both axes, which loses any maximum
        /// taken against a real corner.
        /// </summary>
        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            return lineLoad.RightTopCorner(forceCollector.AbsoluteForce());
        }

        /// <summary>
        /// A fresh GUID as group name gives this leader a group no other call shares.
        /// </summary>
        public IForceMultiLeaderBuilder<ILineLoadBuilder> AddMultiLeader()
        {
            multiLeader = new ForceMultiLeaderBuilder<ILineLoadBuilder>(CanvasObject, this, Guid.NewGuid().ToString());
            return multiLeader;
        }

        public IForceMultiLeaderBuilder<ILineLoadBuilder> AddMultiLeader(string groupName)
        {
            multiLeader = new ForceMultiLeaderBuilder<ILineLoadBuilder>(CanvasObject, this, groupName);
            return multiLeader;
        }

        public double AbsoluteForce()
        {
            return lineLoad.AbsoluteForce();
        }

        /// <summary>
        /// Valid only once both point builders report IsSet; nothing about the values or colors is
        /// checked.
        /// </summary>
        public override bool IsValid()
        {
            if (!lineLoad.StartPoint.IsSet)
            {
                return false;
            }

            if (!lineLoad.EndPoint.IsSet)
            {
                return false;
            }

            return true;
        }

        public override void SetGroup()
        {
            lineLoad.SetGroup(multiLeader);
        }

        public override void Create()
        {
            lineLoad.Create();
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.LineLoadBuilder;
        }

        /// <summary>
        /// Must run before any other member, since every setter and query dereferences lineLoad;
        /// this is also where the builder joins the line-load collector.
        /// </summary>
        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            lineLoad = new LineLoadForce(canvasObject, this);
            SetBuilder<LineLoadBuilder>(this, canvasObject);

            forceCollector = CanvasObject.CanvasBuilder.Structure.ForceBuilderFacade.ForceCollectors.LineLoadValues;
            forceCollector.Add(this);

            return this;
        }

        /// <summary>
        /// Font size is not involved, so both scaling entry points do the same work.
        /// </summary>
        public override void ScaleEverything(double scalingFactor) => ScaleEverythingExceptFontSize(scalingFactor);

        /// <summary>
        /// Scales the offset from the original origin first, then the force's own geometry.
        /// </summary>
        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
            CanvasObject.OffsetFromOriginalOrigo.Scale(scalingFactor);
            lineLoad.Scale(scalingFactor);
        }
    }
}
