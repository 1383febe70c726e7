using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Settings.Watermark;

/// <summary>
/// Watermark build class
/// </summary>
public class Watermark : IWatermark, IBuilder<IPdfBuilder>
{
    /// <summary>
    /// Holds the image reference until Build hooks it into page creation.
    /// </summary>
    private readonly IPdfBuilder pdfBuilder;
    private string watermarkReference;

    public Watermark(IPdfBuilder pdfBuilder)
    {
        this.pdfBuilder = pdfBuilder;
    }

    /// <summary>
    /// A reference to an image in the archive
    /// </summary>
    public IBuilder<IPdfBuilder> AddWatermark(string reference)
    {
        watermarkReference = reference;

        return this;
    }

    public string GetWatermarkReference()
    {
        return watermarkReference;
    }

    /// <summary>
    /// Build watermark
    /// </summary>
    public IPdfBuilder Build()
    {
        pdfBuilder.Document.GetPdfDocument().AddEventHandler("StartPdfPage", new WatermarkBuilder(pdfBuilder));

        return pdfBuilder;
    }
}
