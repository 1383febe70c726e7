/*
 * Rotation counterpart of the motion step: each of the twelve setters returns T and covers
 * rotation or plastic limit moment per axis and sign.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.Rigidity
{
    /// <summary>
    /// Unlike IMotionBuilder, this interface inherits no Detach step.
    /// </summary>
    public interface IRotationBuilder<out T>
      : IBuilder<IFluentStruXML>
      , IFluentInterface
    {
      T RotationXNegative(double rotation);
      T RotationXPositive(double rotation);
      T RotationYNegative(double rotation);
      T RotationYPositive(double rotation);
      T RotationZNegative(double rotation);
      T RotationZPositive(double rotation);
      T PlasticLimitMomentXNegative(double force);
      T PlasticLimitMomentXPositive(double force);
      T PlasticLimitMomentYNegative(double force);
      T PlasticLimitMomentYPositive(double force);
      T PlasticLimitMomentZNegative(double force);
      T PlasticLimitMomentZPositive(double force);
    }
}
