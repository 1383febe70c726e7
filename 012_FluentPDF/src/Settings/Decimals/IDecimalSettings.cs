/*
 * Number-format settings whose setters chain and whose getters read back rounding, tolerance and
 * separator; ConvertValue turns a double into text.
 */
namespace FluentPDF.Settings.Decimals
{
    public interface IDecimalSettings
    {
        IDecimalSettings SetDecimalRounding(int numberOfDecimals);
        IDecimalSettings SetDecimalSeparator(string decimalSeparator);
        int GetDecimalRounding();
        double GetTolerance();
        string GetDecimalSeparator();
        string ConvertValue(double value);
    }
}
