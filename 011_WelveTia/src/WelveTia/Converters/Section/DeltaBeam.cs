using System;

namespace WelveTia.Converters.Section
{
  /// <summary>
  /// One delta beam type. Old model files name a delta beam section by its type (e.g. "D20-200")
  /// instead of a Guid; GetGuid gives the fixed Guid the type stands for, in the style of the
  /// built-in material ids ("35500000-…").
  /// </summary>
  public class DeltaBeam
  {
    private readonly DeltaBeamTypes type;

    public DeltaBeam(DeltaBeamTypes type)
    {
      this.type = type;
    }

    public Guid GetGuid()
    {
      return new Guid($"DE17AB00-0000-0000-0000-{(int)this.type:D12}");
    }

    /// <summary>
    /// No table of delta beam masses is held, so 0: the self weight is then taken from the
    /// section's area times the density.
    /// </summary>
    public double UnitMass => 0;
  }
}
