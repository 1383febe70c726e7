using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.FEMResult.Functions;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults;

/// <summary>
/// Splits an edge's FEM result into the spans each component is distributed over.
/// </summary>
public static class LineResultDivisionFunctions
{
    /// <summary>
    /// Each component is split where its values change sign, so every span carries a load of one
    /// sign and its compression or tension block can be formed. Values within tolerance of zero
    /// take no sign, and a span shorter than xTolerance stays part of the span before it. The
    /// same division serves every distribution, connection and combination.
    /// </summary>
    public static LineResultDivision DivideMethod(IFEMResult femResult, IEdgeConnection edgeConnection, double tolerance, double xTolerance,
        DistributionType distributionType, bool uplift)
    {
        return new LineResultDivision
        {
            ForceXDivision = Divide(femResult, ForceType.ForceX, tolerance, xTolerance),
            ForceYDivision = Divide(femResult, ForceType.ForceY, tolerance, xTolerance),
            ForceZDivision = Divide(femResult, ForceType.ForceZ, tolerance, xTolerance),
            MomentXDivision = Divide(femResult, ForceType.MomentX, tolerance, xTolerance),
            MomentYDivision = Divide(femResult, ForceType.MomentY, tolerance, xTolerance),
            MomentZDivision = Divide(femResult, ForceType.MomentZ, tolerance, xTolerance)
        };
    }

    /// <summary>
    /// One span over the whole length for every component.
    /// </summary>
    public static LineResultDivision DivideToLength(double length)
    {
        return new LineResultDivision
        {
            ForceXDivision = [new Pair(0, length)],
            ForceYDivision = [new Pair(0, length)],
            ForceZDivision = [new Pair(0, length)],
            MomentXDivision = [new Pair(0, length)],
            MomentYDivision = [new Pair(0, length)],
            MomentZDivision = [new Pair(0, length)]
        };
    }

    private static List<Pair> Divide(IFEMResult femResult, ForceType forceType, double tolerance, double xTolerance)
    {
        var values = femResult.GetForceValues(forceType).ToList();
        var cuts = new List<double> { 0 };
        var sign = 0;
        for (var i = 0; i < values.Count; i++)
        {
            if (Math.Abs(values[i]) <= tolerance)
            {
                continue;
            }

            var valueSign = Math.Sign(values[i]);
            if (sign != 0 && valueSign != sign)
            {
                // The load reaches zero on the step into this value.
                var x = LineResultFunction.InterpolationX(femResult.LineResults[i - 1].Placement, femResult.LineResults[i].Placement,
                    values[i - 1], values[i], 0);
                if (x - cuts[cuts.Count - 1] >= xTolerance && femResult.Length - x >= xTolerance)
                {
                    cuts.Add(x);
                }
            }

            sign = valueSign;
        }

        cuts.Add(femResult.Length);
        var pairs = new List<Pair>();
        for (var i = 0; i < cuts.Count - 1; i++)
        {
            pairs.Add(new Pair(cuts[i], cuts[i + 1]));
        }

        return pairs;
    }
}
