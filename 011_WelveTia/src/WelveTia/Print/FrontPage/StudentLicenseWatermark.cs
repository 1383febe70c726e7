/*
 * Marks every page of a report with a "Student version" watermark unless the current license is
 * commercial. It registers a watermark named "StudentLicense" and then draws red outlined text
 * stored as an image under that same name.
 */
using Domain.License;
using FluentPDF;
using FluentPDF.Enum;
using FluentPDF.File;

namespace WelveTia.Print.FrontPage
{
  public class StudentLicenseWatermark
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly ILicenseSystemAccessor licenseSystemAccessor;

    public StudentLicenseWatermark(IPdfBuilder pdfBuilder, ILicenseSystemAccessor licenseSystemAccessor)
    {
      this.pdfBuilder = pdfBuilder;
      this.licenseSystemAccessor = licenseSystemAccessor;
    }

    public void AddToDocument()
    {
      // .Result blocks until the asynchronous license check finishes. For a commercial license
      // nothing is added at all.
      if (licenseSystemAccessor.Current.IsCommercialAsync().Result)
      {
        return;
      }

      pdfBuilder.Settings.Watermark
        .AddWatermark("StudentLicense")
        .Build();

      // The name passed to StoreAsImage matches the watermark name above, which ties the drawn
      // text to that watermark.
      pdfBuilder.Add.Canvas().HereAt(0)
        .AddText().InsertionPoint(0, 0).Append("Student version")
        .TextStyle.Outline().Color(Color.Black).Thickness(0.1).Return().Color(Color.Red).Bold().Return()
        .Build().StoreAsImage("StudentLicense");
    }
  }
}
