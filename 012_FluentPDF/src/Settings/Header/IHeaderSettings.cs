/*
 * Header options chained on this interface, with the inherited IBuilder returning to the PDF
 * builder. It also covers actions for the current page, such as skipping its header.
 */
using FluentPDF.Common;
using FluentPDF.File;
using iText.Layout.Element;

namespace FluentPDF.Settings.Header
{
    public interface IHeaderSettings : IBuilder<IPdfBuilder>, IFluentInterface
    {
        IHeaderSettings UserInformationVisible(bool isUserInformationVisible);

        IHeaderSettings CompanyLogoIsVisible(bool isCompanyLogoInHeader);

        IHeaderSettings ProgramLogo(IBlockElement programLogo);

        IHeaderSettings SelectSectionHeadersCurrentPage();

        IHeaderSettings SkipHeaderThisPage();
    }
}
