/*
 * Icon with a name reference and a default block element, which can be added to the image library.
 */
using iText.Layout.Element;

namespace WelveTia.Print.Drawing.Icons
{
  public interface IPdfIcon
  {
    string GetNameReference();
    IBlockElement GetDefaultIcon();
    void AddIconToImageLibrary();
  }
}
