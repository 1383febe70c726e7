/*
 * Plain data holders. LineResultDivision keeps six lists of Pair, one per force and moment axis,
 * and its constructor sets each to an empty list. Pair stores two values plus four force and
 * moment additions, and DoubleInt holds two integers.
 */
using System.Collections.Generic;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults;

public class LineResultDivision
{
    public LineResultDivision()
    {
        ForceXDivision = [];
        ForceYDivision = [];
        ForceZDivision = [];

        MomentXDivision = [];
        MomentYDivision = [];
        MomentZDivision = [];
    }

    public List<Pair> ForceXDivision { get; set; }
    public List<Pair> ForceYDivision { get; set; }
    public List<Pair> ForceZDivision { get; set; }

    public List<Pair> MomentXDivision { get; set; }
    public List<Pair> MomentYDivision { get; set; }
    public List<Pair> MomentZDivision { get; set; }
}

public class Pair
{
    public Pair(double first, double second)
    {
        First = first;
        Second = second;

        // The four additions start at zero, so a new Pair adds nothing until they are set.
        AddForceLeft = 0;
        AddForceRight = 0;

        AddMomentLeft = 0;
        AddMomentRight = 0;
    }

    public double First { get; set; }
    public double Second { get; set; }

    public double AddForceLeft { get; set; }
    public double AddForceRight { get; set; }

    public double AddMomentLeft { get; set; }
    public double AddMomentRight { get; set; }
}

public class DoubleInt
{
    public int x1 { get; set; }
    public int x2 { get; set; }
}
