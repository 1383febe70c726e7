/*
 * Fixed set of application pages held as static instances, each with an integer Value; the
 * protected constructor limits creation to this class and subclasses.
 */
namespace Common.DataModels
{
  public class ApplicationPage
  {
    public static readonly ApplicationPage SettingsPage = new ApplicationPage(1);
    public static readonly ApplicationPage AboutPage = new ApplicationPage(2);
    public static readonly ApplicationPage UserManual = new ApplicationPage(3);

    protected ApplicationPage(int value)
    {
      this.Value = value;
    }

    public int Value { get; }
  }
}
