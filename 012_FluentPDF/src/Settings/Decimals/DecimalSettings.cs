using System;
using System.Globalization;

namespace FluentPDF.Settings.Decimals;

/// <summary>
/// Build class for setting the desired decimal, the value is displayed with
/// </summary>
internal sealed class DecimalSettings : IDecimalSettings
{
    private int decimals = 2;
    private string decimalSeparator = ".";

    /// <summary>
    /// Setter for the number of decimal rounding
    /// </summary>
    public IDecimalSettings SetDecimalRounding(int numberOfDecimals)
    {
        decimals = numberOfDecimals;

        return this;
    }

    /// <summary>
    /// Setter for the other decimal separatior (default is '.')
    /// Can by any string.
    /// </summary>
    public IDecimalSettings SetDecimalSeparator(string inputDecimalSeparator)
    {
        decimalSeparator = inputDecimalSeparator;

        return this;
    }

    /// <summary>
    /// Get the number of decimals.
    /// </summary>
    public int GetDecimalRounding()
    {
        return decimals;
    }

    /// <summary>
    /// Get the required tolerance
    /// </summary>
    public double GetTolerance()
    {
        return Math.Pow(10, -decimals);
    }

    public string GetDecimalSeparator()
    {
        return decimalSeparator;
    }

    /// <summary>
    /// Converts the value to string based on the decimal setting (rounding and separator setting).
    /// </summary>
    public string ConvertValue(double value)
    {
        return Math.Round(value, decimals).ToString(CultureInfo.InvariantCulture).Replace(".", decimalSeparator);
    }
}
