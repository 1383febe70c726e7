/*
 * Reports as a bool whether the viewer license is activated.
 */
namespace Domain.License
{
    public interface IViewerModeResolver
    {
        bool IsViewerLicenseActivated();
    }
}
