using FluentPDF.Common;
using FluentPDF.Enum;

namespace FluentPDF.Settings.Sizes
{
    /// <summary>
    /// Size settings for point-force and line-load symbols: minimum and maximum for each kind,
    /// default-size resets, value-to-size conversion, and a minimum paper size. Setters return
    /// ISizes for chaining.
    /// </summary>
    public interface ISizes : IFluentInterface
    {
        //PointForceSizes-----------------------------------
        ISizes SetMaximumPointForceSize(double value);
        ISizes SetMinimumPointForceSize(double value);
        double GetMaximumPointForceSize();
        double GetMinimumPointForceSize();

        //LineLoadSizes--------------------------------------
        ISizes SetMaximumLineLoadSize(double value);
        ISizes SetMinimumLineLoadSize(double value);
        double GetMaximumLineLoadSize();
        double GetMinimumLineLoadSize();

        //Combined Sizes--------------------------------------
        double GetMaximumLoadSize();

        /// <summary>
        /// Each default reset has one overload without a scale and one with a scale factor.
        /// </summary>
        ISizes SetLineLoadDefaultSize();

        ISizes SetPointLoadDefaultSize();

        ISizes SetLineLoadDefaultSize(double scale);

        ISizes SetPointLoadDefaultSize(double scale);

        /// <summary>
        /// Both converters take the value and the maximum value it is measured against.
        /// </summary>
        double ConvertPointForce(double value, double maximumValue);

        double ConvertLineForce(double value, double maximumValue);

        PaperSize GetMinimumPaperSize();
        ISizes SetMinimumPaperSize(PaperSize size);
    }
}
