/*
 * Section that adds itself to the document and exposes a reference string.
 */
namespace WelveTia.Print.Sections
{
  public interface IPdfSection
  {
    void AddToDocument();
    string GetSectionReference();
  }
}
