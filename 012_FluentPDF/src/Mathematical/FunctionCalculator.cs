/*
 * Estimates a slope by central difference, (f(x + h) - f(x - h)) / 2h, with h = 1e-7 unless the
 * caller passes a step.
 */
using System;

namespace FluentPDF.Mathematical
{
    public static class FunctionCalculator
    {
        public static double FirstDerivative(Func<double, double> f, double x)
        {
            const double dx = 0.0000001;
            return (f.Invoke(x + dx) - f.Invoke(x - dx)) / (2.0 * dx);
        }

        public static double FirstDerivative(Func<double, double> f, double x, double delta)
        {
            return (f.Invoke(x + delta) - f.Invoke(x - delta)) / (2.0 * delta);
        }
    }
}
