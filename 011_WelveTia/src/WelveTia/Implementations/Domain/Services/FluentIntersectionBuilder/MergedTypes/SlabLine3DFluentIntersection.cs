/*
 * Asks a slab definition about its intersection with an infinite line, passing the line and the
 * current tolerance, which starts at 1e-6 and is read on each call. Both the point and the
 * yes-or-no test come from the slab definition, so this class adds only the pairing and the
 * tolerance.
 */
using Common.Geometry;
using Common.Implementations.Builders;
using Common.Interfaces.Geometry.Intersection;
using Common.Interfaces.Math;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;
using System;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class SlabLine3DFluentIntersection :
        Tolerance<ISlabLine3DFluentIntersection>,
        ISlabLine3DFluentIntersection
    {
        private readonly IElementDefinition<ISlabMark> slab;
        private readonly Line3D line;

        public SlabLine3DFluentIntersection(
            IElementDefinition<ISlabMark> slab,
            Line3D line)
        {
            this.slab = slab;
            this.line = line;
            SetBuilder(this);
            ToleranceValue = Math.Pow(10, -6);
        }

        public Point3D GetIntersection()
        {
            return slab.GetIntersectingPoint(line, ToleranceValue);
        }

        public bool IsIntersecting()
        {
            return slab.IsIntersectingElement(line, ToleranceValue);
        }
    }
}
