/*
 * Provides the entry points for drawing structural loads on a canvas and keeps the largest load
 * magnitude for each load kind. Each facade method asks the canvas builder to create one specific
 * builder and returns it as the first stage of that builder's fluent chain. ForceCollector gathers
 * items that report an absolute force and caches their maximum when asked. ForceCollectors holds
 * one collector each for point forces, point moments and line loads.
 */
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Canvas.Shape.Structure.Common;
using FluentPDF.Canvas.Shape.Structure.Force.LineLoad;
using FluentPDF.Canvas.Shape.Structure.Force.LineMoment;
using FluentPDF.Canvas.Shape.Structure.Force.Moment;
using FluentPDF.Canvas.Shape.Structure.Force.PointForce;
using FluentPDF.Canvas.Shape.Structure.Force.ShearLineLoad;
using FluentPDF.Common;

namespace FluentPDF.Canvas.Shape.Structure.Force
{
    internal sealed class ForceBuilderFacade : IForceBuilderFacade
    {
        private readonly CanvasBuilder canvasBuilder;
        public ForceCollectors ForceCollectors { get; } = new();

        internal ForceBuilderFacade(CanvasBuilder canvasBuilder)
        {
            this.canvasBuilder = canvasBuilder;
        }

        public IInsertionPointBuilder<IPointForceBuilder> PointForce()
        {
            return canvasBuilder.Create<PointForceBuilder>();
        }

        public IInsertionPointBuilder<IRotationDirectionBuilder<IValueBuilder<IPointMomentBuilder>>> PointMoment()
        {
            return canvasBuilder.Create<PointMomentBuilder>();
        }

        public IStartPointBuilder<IEndPointBuilder<ILineLoadBuilder>> LineLoad()
        {
            return canvasBuilder.Create<LineLoadBuilder>();
        }

        public IStartPointBuilder<IEndPointBuilder<IStartValueBuilder<IEndValueBuilder<IMomentLineLoadBuilder>>>> LineMoment()
        {
            return canvasBuilder.Create<MomentLineLineLoadBuilder>();
        }

        public IStartPointBuilder<IEndPointBuilder<IShearLineLoadBuilder>> ShearLineLoad()
        {
            return canvasBuilder.Create<ShearLineLoadBuilder>();
        }
    }

    public class ForceCollector : IAbsoluteForce
    {
        private readonly IList<IAbsoluteForce> forces = new List<IAbsoluteForce>();
        private double absoluteValue;

        public void CalculateAbsoluteForceValue()
        {
            // Appending 0 keeps Max from throwing on an empty list and floors the result at zero:
            // values 3.0 and 7.5 give 7.5, and no values give 0.
            absoluteValue = forces.Select(x => x.AbsoluteForce()).Concat(new[] { 0.0d }).Max();
        }

        public double AbsoluteForce()
        {
            // Returns the value cached by the last CalculateAbsoluteForceValue call, so forces
            // added since then count only after it runs again.
            return absoluteValue;
        }

        public void Add(IAbsoluteForce force)
        {
            forces.Add(force);
        }
    }

    internal sealed class ForceCollectors
    {
        public ForceCollector PointForceValues { get; } = new();

        public ForceCollector PointMomentValues { get; } = new();

        public ForceCollector LineLoadValues { get; } = new();

        public void CalculateAbsoluteForceValues()
        {
            PointForceValues.CalculateAbsoluteForceValue();
            PointMomentValues.CalculateAbsoluteForceValue();
            LineLoadValues.CalculateAbsoluteForceValue();
        }
    }
}
