using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Settings.Sizes;

/// <summary>
/// Build class for setting new sizes
/// </summary>
internal class Sizes : ISizes
{
    private readonly IPdfBuilder pdfBuilder;
    private double maximumLineLoadSize;
    private double maximumPointForceSize;
    private double minimumLineLoadSize;
    private PaperSize minimumPaperSize;
    private double minimumPointForceSize;

    /// <summary>
    /// Defaults are point load 4 to 12 and line load 4 to 10, in the caller's unit.
    /// </summary>
    public Sizes(IPdfBuilder pdfBuilder)
    {
        this.pdfBuilder = pdfBuilder;
        SetPointLoadDefaultSize();
        SetLineLoadDefaultSize();
    }

    /// <summary>
    /// Getter minimum PaperSize
    /// </summary>
    public PaperSize GetMinimumPaperSize()
    {
        return minimumPaperSize;
    }

    /// <summary>
    /// Set minimum PaperSize
    /// </summary>
    public ISizes SetMinimumPaperSize(PaperSize size)
    {
        minimumPaperSize = size;

        return this;
    }

    /// <summary>
    /// Set maximum point force size
    /// </summary>
    public ISizes SetMaximumPointForceSize(double value)
    {
        maximumPointForceSize = value * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set minimum point force size
    /// </summary>
    public ISizes SetMinimumPointForceSize(double value)
    {
        minimumPointForceSize = value * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set maximum line force size
    /// </summary>
    public ISizes SetMaximumLineLoadSize(double value)
    {
        maximumLineLoadSize = value * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set minimum line force size
    /// </summary>
    public ISizes SetMinimumLineLoadSize(double value)
    {
        minimumLineLoadSize = value * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set maximum and minimum line force size to default
    /// </summary>
    public ISizes SetLineLoadDefaultSize()
    {
        maximumLineLoadSize = 10.0 * Conversion.PointToMillimeter;
        minimumLineLoadSize = 4.0 * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set maximum and minimum point force size to default
    /// </summary>
    public ISizes SetPointLoadDefaultSize()
    {
        maximumPointForceSize = 12.0 * Conversion.PointToMillimeter;
        minimumPointForceSize = 4.0 * Conversion.PointToMillimeter;

        return this;
    }

    /// <summary>
    /// Set maximum and minimum line force size to default with scaling
    /// </summary>
    public ISizes SetLineLoadDefaultSize(double scale)
    {
        SetLineLoadDefaultSize();
        minimumLineLoadSize *= scale;
        maximumLineLoadSize *= scale;

        return this;
    }

    /// <summary>
    /// Set maximum and minimum point force size to default with scaling
    /// </summary>
    public ISizes SetPointLoadDefaultSize(double scale)
    {
        SetPointLoadDefaultSize();
        minimumPointForceSize *= scale;
        maximumPointForceSize *= scale;

        return this;
    }

    /// <summary>
    /// Get maximum point force size
    /// </summary>
    public double GetMaximumPointForceSize()
    {
        return maximumPointForceSize / Conversion.PointToMillimeter;
    }

    /// <summary>
    /// Get minimum point force size
    /// </summary>
    public double GetMinimumPointForceSize()
    {
        return minimumPointForceSize / Conversion.PointToMillimeter;
    }

    /// <summary>
    /// Get maximum line load size
    /// </summary>
    public double GetMaximumLineLoadSize()
    {
        return maximumLineLoadSize / Conversion.PointToMillimeter;
    }

    /// <summary>
    /// Get minimum line load size
    /// </summary>
    public double GetMinimumLineLoadSize()
    {
        return minimumLineLoadSize / Conversion.PointToMillimeter;
    }

    /// <summary>
    /// Get the maximum load size
    /// </summary>
    public double GetMaximumLoadSize()
    {
        return Math.Max(GetMaximumLineLoadSize(), GetMaximumPointForceSize());
    }

    /// <summary>
    /// Get converted pointForceSize based on value and maximum of PointForceSizes
    /// </summary>
    public double ConvertPointForce(double value, double maximumValue)
    {
        return ForceSize(Math.Abs(value), maximumValue, minimumPointForceSize, maximumPointForceSize);
    }

    /// <summary>
    /// Get converted lineLoadSize based on value and maximum of lineLoadSizes
    /// </summary>
    public double ConvertLineForce(double value, double maximumValue)
    {
        return ForceSize(value, maximumValue, minimumLineLoadSize, maximumLineLoadSize);
    }

    /// <summary>
    /// Maps a value linearly between minSize and maxSize by its ratio to maximumValue. For example,
    /// min 4, max 10, value 5 and maximumValue 10 give 4 + 6*0.5 = 7, in internal units. Any
    /// nonzero value gets at least minSize.
    /// </summary>
    private double ForceSize(double value, double maximumValue, double minSize, double maxSize)
    {
        // A near-zero maximum would divide by zero, so maxSize is returned instead.
        if (Math.Abs(maximumValue) < Math.Pow(10, -6)) return maxSize;

        // A value that rounds to zero at the current decimal setting gets no arrow. For example,
        // with 2 decimals, anything under 0.01 returns 0.
        if (Math.Abs(value) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())) return 0;

        var sign = 1;
        if (value < 0)
            sign = -1;

        return (minSize + (maxSize - minSize) * Math.Abs(value) / maximumValue) * sign;
    }

    private bool SameSign(double num1, double num2)
    {
        switch (num1)
        {
            case > 0 when num2 < 0:
                return false;
            case < 0 when num2 > 0:
                return false;
            default:
                return true;
        }
    }
}
