/*
 * Sets a truss plastic limit either as one value for all calculations or as nine values in a fixed
 * order. That order is first order U_Ua_Us, Sq, Sf and Sc, then the same four for second order,
 * then stability. Each interface exposes only the next step, so the compiler enforces both the
 * order and the count. The chain ends back at ITrussBuilder.
 */
namespace Fluent.StruXML.Bars.Truss.PlasticLimit
{
    public interface IStartTrussPlasticLimitBuilder
    {
        /// <summary>
        /// This shortcut skips the nine-step chain and returns straight to the truss builder.
        /// </summary>
        ITrussBuilder SameForAllCalculation(double plasticLimit);

        /// <summary>
        /// This begins the step-by-step chain; the caller must then go through all eight remaining
        /// steps to get back to ITrussBuilder.
        /// </summary>
        IFirstOrderSq SetFirstOrderU_Ua_Us(double plasticLimit);
    }

    public interface IFirstOrderSq
    {
        IFirstOrderSf SetFirstOrderSq(double plasticLimit);
    }

    public interface IFirstOrderSf
    {
        IFirstOrderSc SetFirstOrderSf(double plasticLimit);
    }

    public interface IFirstOrderSc
    {
        ISecondOrderU_Ua_Us SetFirstOrderSc(double plasticLimit);
    }

    public interface ISecondOrderU_Ua_Us
    {
         /// <summary>
         /// Second-order values begin here, after the four first-order ones.
         /// </summary>
         ISecondOrderSq SetSecondOrderU_Ua_Us(double plasticLimit);

      
    }

    public interface ISecondOrderSq
    {
        ISecondOrderSf SetSecondOrderSq(double plasticLimit);
    }

    public interface ISecondOrderSf
    {
        ISecondOrderSc SetSecondOrderSf(double plasticLimit);
    }

    public interface ISecondOrderSc
    {
        IStabilityAnalysis SetSecondOrderSc(double plasticLimit);
    }

    public interface IStabilityAnalysis
    {
        /// <summary>
        /// Stability is the ninth and last value and returns to the truss builder.
        /// </summary>
        ITrussBuilder SetStability(double plasticLimit);
    }

    /// <summary>
    /// Every step of the truss plastic-limit chain that TrussPlasticLimitBuilder implements.
    /// </summary>
    public interface ITrussPlasticLimitBuilder :
        IStartTrussPlasticLimitBuilder,
        IFirstOrderSq,
        IFirstOrderSf,
        IFirstOrderSc,
        ISecondOrderU_Ua_Us,
        ISecondOrderSq,
        ISecondOrderSf,
        ISecondOrderSc,
        IStabilityAnalysis
    {
    }
}
