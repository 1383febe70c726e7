/*
 * Timber panel type definition as a one-way chain: description, thickness, stiffness, strength,
 * then three runs of the same six steps, namely kdef, then kmod for permanent, long-term,
 * medium-term, short-term and instantaneous. The first run follows strength directly.
 * ServiceClass1 and ServiceClass2 each open a further run, and the last run ends at
 * IFluentStruXML.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  /// <summary>
  /// The only step here sets the description, and thickness follows.
  /// </summary>
  public interface ITimberPanelTypeGuidBuilder : IFluentInterface
  {
    ITimberPanelTypeThicknessBuilder SetDescription(string description);
  }

  public interface ITimberPanelTypeThicknessBuilder : IFluentInterface
  {
    ITimberPanelTypeStiffnessBuilder SetThickness(double thickness);
  }

  /// <summary>
  /// Arguments come in K0 and K90 pairs per letter, in the order m, t, c, r, followed by the single
  /// gvK and then rho.
  /// </summary>
  public interface ITimberPanelTypeStiffnessBuilder : IFluentInterface
  {
    /*
     m -> Bøjningsstivhedsmoduler, [MPa] 
    t -> Trækstivhedsmoduler, [MPa] 
    c -> Trykstivhedsmoduler, [MPa] 
    r -> Rulleforskydningstivhedsmoduler, [MPa] 
    v -> Forskydningstivhedsmoduler, [MPa] 
    */
    ITimberPanelTypeStrengthBuilder SetStiffness(double emK0, double emK90, double etK0, double etK90, double ecK0, double ecK90, double grK0, double grK90, double gvK, double rho);
  }

  /// <summary>
  /// Uses the same K0 and K90 pairing as stiffness and ends with the single fvK.
  /// </summary>
  public interface ITimberPanelTypeStrengthBuilder : IFluentInterface
  {
    /*
     m -> Bøjningsstyrker, [MPa] 
    t -> Trækstyrker, [MPa] 
    c -> Trykstyrker, [MPa] 
    r -> Rulleforskydningsstyrker, [MPa] 
    v -> Forskydningsstyrker, [MPa] 
    */
    IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<ITimberPanelTypeServiceClass1Builder>>>>>> SetStrength(double fmK0, double fmK90, double ftK0, double ftK90, double fcK0, double fcK90, double frK0, double frK90, double fvK);
  }
  
  public interface ITimberPanelTypeServiceClass1Builder : IFluentInterface
  {
    /// <summary>
    /// Opens a second kdef and kmod run that ends at the ServiceClass2 step.
    /// </summary>
    IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<ITimberPanelTypeServiceClass2Builder>>>>>> ServiceClass1();
  }

  public interface ITimberPanelTypeServiceClass2Builder : IFluentInterface
  {
    /// <summary>
    /// The final kmod step of this third run returns to the root IFluentStruXML builder.
    /// </summary>
    IServiceClassKdefBuilder<IServiceClassKmodPermanentBuilder<IServiceClassKmodLongTermBuilder<IServiceClassKmodMediumTermBuilder<IServiceClassKmodShortTermBuilder<IServiceClassKmodInstantaneousBuilder<IFluentStruXML>>>>>> ServiceClass2();
  }
}
