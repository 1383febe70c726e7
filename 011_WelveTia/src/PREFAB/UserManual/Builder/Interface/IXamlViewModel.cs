/*
 * User-manual view model that can insert a break and export to PDF.
 */
namespace PREFAB.UserManual.Builder.Interface
{
  public interface IXamlViewModel
  {
    void Break();
    void ToPdf();
  }
}
