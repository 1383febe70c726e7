/*
 * Fixed-order fluent chain for timber application data. Each interface exposes one setter, and its
 * return type is the next interface, so the values must come in this order: panel type Guid,
 * gammaMU, gammaMAs, four kdef values, service class, then system factor. The last step hands
 * control back to IPanelBuilder.
 */
using System;
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
  public interface ITimberApplicationDataPanelTypeBuilder : IFluentInterface
  {
    ITimberApplicationDataGammaMUBuilder SetPanelTypeGuid(Guid panelTypeGuid);
  }

  public interface ITimberApplicationDataGammaMUBuilder : IFluentInterface
  {
    ITimberApplicationDataGammaMAsBuilder SetGammaMU(double gammaMU);
  }

  public interface ITimberApplicationDataGammaMAsBuilder : IFluentInterface
  {
    ITimberApplicationDataKdefUBuilder SetGammaMAs(double gammaMAs);
  }

  public interface ITimberApplicationDataKdefUBuilder : IFluentInterface
  {
    /// <summary>
    /// First of four consecutive kdef steps, ending at the service class step.
    /// </summary>
    ITimberApplicationDataKdefSqBuilder SetKdefU(double kdefU);
  }

  public interface ITimberApplicationDataKdefSqBuilder : IFluentInterface
  {
    ITimberApplicationDataKdefSfBuilder SetKdefSq(double kdefSq);
  }

  public interface ITimberApplicationDataKdefSfBuilder : IFluentInterface
  {
    ITimberApplicationDataKdefScBuilder SetKdefSf(double kdefSf);
  }

  public interface ITimberApplicationDataKdefScBuilder : IFluentInterface
  {
    ITimberApplicationDataServiceClassBuilder SetKdefSc(double kdefSc);
  }

  public interface ITimberApplicationDataServiceClassBuilder : IFluentInterface
  {
    /// <summary>
    /// The service class is passed as a byte, while every other value here is a double.
    /// </summary>
    ITimberApplicationDataSystemFactorBuilder SetServiceClass(byte serviceClass);
  }

  public interface ITimberApplicationDataSystemFactorBuilder : IFluentInterface
  {
    IPanelBuilder SetSystemFactor(double systemFactor);
  }
}
