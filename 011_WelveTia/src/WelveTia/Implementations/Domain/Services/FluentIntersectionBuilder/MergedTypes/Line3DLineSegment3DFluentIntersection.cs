/*
 * Answers queries between an infinite 3D line and a line segment, always calling from the
 * segment's side; ToleranceValue is 10^-6 from the constructor.
 */
using System;
using Common.Geometry;
using Common.Implementations.Builders;
using Domain.Services.FluentIntersectionBuilder.MergedTypes;

namespace WelveTia.Implementations.Domain.Services.FluentIntersectionBuilder.MergedTypes
{
    public class Line3DLineSegment3DFluentIntersection : Tolerance<ILine3DLineSegment3DFluentIntersection>, ILine3DLineSegment3DFluentIntersection{

    private readonly Line3D line;
    private readonly LineSegment3D lineSegment;

    public Line3DLineSegment3DFluentIntersection(
        Line3D line, 
        LineSegment3D lineSegment)
    {
        this.line = line;
        this.lineSegment = lineSegment;
        
        SetBuilder(this);
        ToleranceValue = Math.Pow(10, -6);
    }

    public Point3D GetIntersection()
    {
        return lineSegment.GetIntersection(line).Tolerance(ToleranceValue);
    }
    
    public bool IsParallel()
    {
        // Get3DLine extends the segment to its infinite line, so both operands of the parallel
        // test are lines.
        return lineSegment.Get3DLine().IsParallel(line, ToleranceValue);
    }
    
    public bool IsIntersecting()
    {
        return lineSegment.IsIntersecting(line).Tolerance(ToleranceValue);
    }
}
}
