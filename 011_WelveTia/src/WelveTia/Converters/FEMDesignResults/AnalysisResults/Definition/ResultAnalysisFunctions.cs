using System;
using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// Places the nodes of the analysis model along the edges of the model: X is the distance from the
/// edge's start, along a straight edge or along the arc of a circular one. An arc is given by its
/// centre (pointFrom), radius and angles in the element's local plane, counted as the edge stores
/// them, so X runs from the start angle.
/// </summary>
public static class ResultAnalysisFunctions
{
    private const double FullTurn = 2 * Math.PI;
    private const double AngleTolerance = 1e-9;

    /// <summary>
    /// The whole turns (a multiple of 2π) that bring the arc's start angle into the period of the
    /// node's angle, so the arc's angles and the nodes' angles are counted alike.
    /// </summary>
    public static double AngleInCircle(Point3D centre, Node node, Quaternion quaternion, Point3D placement, bool clockWise, double startAngle)
    {
        return FullTurn * Math.Round((NodeAngle(centre, node, quaternion, placement) - startAngle) / FullTurn);
    }

    public static double GetLocalX(Point3D pointFrom, Point3D pointTo, Node node, Quaternion quaternion, Point3D placement,
        bool circle, double radius, double startAngle, double endAngle, bool clockWise)
    {
        if (!circle)
        {
            var direction = new Point3D(pointFrom, pointTo).ConvertToUnitVector();
            return new Point3D(pointFrom, node.Point).DotProduct(direction);
        }

        // The node's angle is taken in the turn that begins at the start angle.
        var angle = NodeAngle(pointFrom, node, quaternion, placement);
        while (angle < startAngle - AngleTolerance)
        {
            angle += FullTurn;
        }

        while (angle >= startAngle + FullTurn - AngleTolerance)
        {
            angle -= FullTurn;
        }

        return radius * (angle - startAngle);
    }

    private static double NodeAngle(Point3D centre, Node node, Quaternion quaternion, Point3D placement)
    {
        var localCentre = centre.TransformGlobalToLocal(quaternion, placement);
        var localNode = node.Point.TransformGlobalToLocal(quaternion, placement);
        return Math.Atan2(localNode.Y - localCentre.Y, localNode.X - localCentre.X);
    }
}
