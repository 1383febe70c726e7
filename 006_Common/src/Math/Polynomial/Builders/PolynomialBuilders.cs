/*
 * Three-step chain that builds a Polynomial from its coefficients, then a From value, then a To
 * value.
 */
namespace Common.Math.Polynomial.Builders
{
    public interface ICoefficientBuilder
    {
        IFromBuilder Coefficients(params double[] coefficients);
    }

    public interface IFromBuilder
    {
        IToBuilder From(double from);
    }

    public interface IToBuilder
    {
        Polynomial To(double to);
    }
}
