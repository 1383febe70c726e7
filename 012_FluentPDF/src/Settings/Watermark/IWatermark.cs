/*
 * Adds a watermark by reference name and reads that reference back.
 */
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Settings.Watermark
{
    public interface IWatermark
    {
        IBuilder<IPdfBuilder> AddWatermark(string reference);

        string GetWatermarkReference();
    }
}
