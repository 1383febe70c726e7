/*
 * Rigidity step in which every setter returns T, so the twelve values, motion and plastic limit
 * force per axis and sign, can be chained in any order.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;

namespace Fluent.StruXML.Supports.Rigidity
{
    /// <summary>
    /// Also inherits IBuilder&lt;IFluentStruXML&gt; and a Detach step that shares the same T.
    /// </summary>
    public interface IMotionBuilder<out T>
      : IBuilder<IFluentStruXML>
      , IDetachBuilder<T>
      , IFluentInterface
    {
      T MotionXNegative(double motion);
      T MotionXPositive(double motion);
      T MotionYNegative(double motion);
      T MotionYPositive(double motion);
      T MotionZNegative(double motion);
      T MotionZPositive(double motion);
      T PlasticLimitForceXNegative(double force);
      T PlasticLimitForceXPositive(double force);
      T PlasticLimitForceYNegative(double force);
      T PlasticLimitForceYPositive(double force);
      T PlasticLimitForceZNegative(double force);
      T PlasticLimitForceZPositive(double force);
    }
}
