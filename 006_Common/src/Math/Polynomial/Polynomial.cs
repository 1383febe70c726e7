using Common.Geometry;
using Common.InversionOfControl;
using Common.Math.LinearSystem;
using Common.Math.Polynomial.Builders;
using Common.Math.Polynomial.Builders.Fitter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Common.Math.Polynomial {
	/// <summary>
	/// Represents a polynomial with unknown real coefficients of degree n and of one variable from a to b
	/// <para>p(x) = c<sub>n</sub>x<sup>n</sup> + c<sub>n-1</sub>x<sup>n-1</sup> + ... + c<sub>2</sub>x<sup>2</sup> + c<sub>1</sub>x + c<sub>0</sub></para>
	/// </summary>
	public class Polynomial : IFloatingEquatable<Polynomial> {
		/// <summary>
		/// a
		/// </summary>
		public double From { get; }

		/// <summary>
		/// b
		/// </summary>
		public double To { get; }

		/// <summary>
		/// [c<sub>0</sub>, c<sub>1</sub>, c<sub>2</sub>, ..., c<sub>n-1</sub>, c<sub>n</sub>]
		/// </summary>
		/// <remarks>
		/// Invariant: Coefficients count = Degree + 1
		/// </remarks>
		public double[] Coefficients { get; set; }

		/// <param name="coefficients"><para>list of {c<sub>0</sub>, c<sub>1</sub>, c<sub>2</sub>, ..., c<sub>n-1</sub>, c<sub>n</sub>} coefficients</para></param>
		/// <param name="from">Must be lower than the 'to' parameter to form a valid domain</param>
		/// <param name="to">Must be greater than the 'from' parameter to form a valid domain</param>
		/// <exception cref="ArgumentNullException">Coefficients cannot be null.</exception>
		public Polynomial(double[] coefficients, double from, double to) {
			// Equal bounds are also rejected, so every domain has a positive length.
			if(from >= to) {
				throw new ArgumentException("From must be less than To.");
			}

			From = from;
			To = to;
			// The array is stored by reference, so changes made through Coefficients affect every
			// polynomial sharing that array.
			Coefficients = coefficients ?? throw new ArgumentNullException(nameof(coefficients));
		}

		/// <summary>
		/// This domain is effectively unbounded. Area-style methods evaluated at these bounds
		/// overflow.
		/// </summary>
		internal Polynomial(params double[] coefficients) {
			From = double.MinValue;
			To = double.MaxValue;
			Coefficients = coefficients ?? throw new ArgumentNullException(nameof(coefficients));
		}

		/// <summary>
		/// Indefinite integral with a zero integration constant
		/// </summary>
		/// <returns>integrated polynomial</returns>
		public Polynomial Integrate() {
			return Integrate(0);
		}

		/// <summary>
		/// Indefinite integral
		/// </summary>
		/// <returns>integrated polynomial</returns>
		public Polynomial Integrate(double constant) {
			// The result has one more coefficient than the input, because each c_i·x^i becomes
			// c_i/(i+1)·x^(i+1).
			var integrated = new double[Coefficients.Length + 1];
			integrated[0] = constant; // constant

			for(var i = 0; i < Coefficients.Length; i++) {
				integrated[i + 1] = Coefficients[i] / (i + 1);
			}

			return new Polynomial(integrated, From, To);
		}

		public Polynomial PiecewiseIntegrate(Polynomial previousIntegrated) {
			var absoluteFromDifference = System.Math.Abs(previousIntegrated.To - From);

			// The pieces must meet within 1e-6: the previous piece's To has to equal this piece's
			// From.
			if(absoluteFromDifference > 1e-6) {
				throw new ArgumentException("The 'constant' polynomial must not have the same 'To' value as the 'From' value of this polynomial.");
			}

			// Calculate the value of the given polynomial at its 'to' for the constant (the integrationConstant):
			var integrationConstant = previousIntegrated.Evaluate(previousIntegrated.To);

			// Calculate the unique integrated polynomial (now, the one that we are generating) without its integration constant:
			var integratedWithoutConstant = Integrate(0);

			// Calculate the value of the integratedWithoutConstant in our current 'from'
			var currentFrom = integratedWithoutConstant.Evaluate(From);

			// This difference is the integration constant of this polynomial:
			integratedWithoutConstant.Coefficients[0] += (integrationConstant - currentFrom);

			// The result equals the previous integral at the junction, so the running integral is
			// continuous. Example: if the previous integral ends at 4, this integral at From is
			// also 4.
			return integratedWithoutConstant;
		}

		/// <summary>
		/// Gravity center of this polynomial
		/// </summary>
		public double GravityCenter() {
			// A polynomial that is zero within 1e-6 has no weight distribution, so the domain
			// midpoint is returned.
			if(IsZero()) {
				return Center();
			}

			var moment = Moment();

			// A zero moment returns 0, not the midpoint. This branch comes before the area check.
			if(ZeroArea(moment)) {
				return 0;
			}

			var area = DomainArea();

			// A signed area that cancels to zero cannot be divided by. The fallback weights by
			// |f(x)| instead.
			if(ZeroArea(area)) {
				return GravityCenterAbsolute();
			}

			var xG = moment / area;

			return xG;
		}

		public double Moment() {
			return MomentPolynomial().DomainArea();
		}

		/// <summary>
		/// Generates a new polynomial equal to the graphic of polynomial multiplied by variable x
		/// this replicates the idea of multiplying the polynomial by x to get its moment
		/// </summary>
		/// <returns>a new polynomial</returns>
		public Polynomial MomentPolynomial() {
			return new Polynomial(MultiplyByX(Coefficients), From, To);
		}

		/// <summary>
		/// Builds the coefficients of (x - point)·p(x). Example: for p = 2 + 3x around 1, the
		/// result is -2 - x + 3x².
		/// </summary>
		public Polynomial MomentPolynomialAround(double point) {
			var degree = Coefficients.Length;
			var result = new double[degree + 1];

			for(var n = 0; n < degree; n++) {
				result[n] += -point * Coefficients[n];
				result[n + 1] += Coefficients[n];
			}

			return new Polynomial(result, From, To);
		}

		public double MomentAround(double point) {
			var polynomial = MomentPolynomialAround(point);

			return polynomial.DomainArea();
		}

		private static double[] MultiplyByX(double[] coefficients) {
			var timesX = new double[coefficients.Length + 1];

			Array.Copy(coefficients, 0, timesX, 1, coefficients.Length); // [0, c0, c1, c2]

			return timesX;
		}

		private double GravityCenterAbsolute() {
			var func = new Func<double, double>(Evaluate);
			var density = new Func<double, double>(ro);

			var area = trapezoidIntegral(density);

			// If |f| also has no area, the domain midpoint is returned.
			if(ZeroArea(area)) {
				return (To - From) / 2 + From;
			} 

			return trapezoidIntegral(rp) / area;

			// Trapezoid rule with 1000 equal steps over [From, To].
			double trapezoidIntegral(Func<double, double> f, int steps = 1000) {
				var h = (To - From) / steps;
				var sum = 0.0;
				var x0 = From;
				var f0 = f(x0);

				for(var i = 1; i <= steps; i++) {
					var x1 = From + i * h;
					var f1 = f(x1);
					sum += (f0 + f1) * h / 2;
					f0 = f1;
				}

				return sum;
			}

			double ro(double x) => System.Math.Abs(func(x));
			double rp(double x) => x * density(x);
		}

		/// <param name="x">Value for variable x</param>
		public double Evaluate(double x) {
			var result = 0d;

			// Horner evaluation from the highest coefficient down. Empty coefficients evaluate to
			// 0.
			for(var i = Coefficients.Length - 1; i >= 0; i--) {
				result = result * x + Coefficients[i];
			}

			return result;
		}

		public Polynomial ParallelMove(double horizontalShift) {
			var polynomial = PolynomialUtils.ParallelMove(Coefficients, horizontalShift);

			return PolynomialBuilder.CreatePolynomial()
				.Coefficients(polynomial)
				.From(From + horizontalShift)
				.To(To + horizontalShift);
		}

		public double DomainArea() {
			var polynomial = Integrate();

			var toEvaluated = polynomial.Evaluate(To);
			var fromEvaluated = polynomial.Evaluate(From);

			return toEvaluated - fromEvaluated;
		}

		public double Average() {
			return DomainArea() / Length();
		}

		/// <summary>
		/// Signed area between the specified boundaries
		/// </summary>
		/// <returns>signed area</returns>
		public double AreaBetween(double lower, double upper) {
			var integrated = Integrate();

			var toEvaluated = integrated.Evaluate(upper);
			var fromEvaluated = integrated.Evaluate(lower);

			return toEvaluated - fromEvaluated;
		}

		/// <summary>
		/// Every piece shares this polynomial's coefficient array and is not rebased. Each piece is
		/// the same function restricted to a sub-interval.
		/// </summary>
		public List<Polynomial> Split(int n) {
			if(n <= 0) {
				throw new ArgumentException("Number of parts must be greater than zero.", nameof(n));
			}

			var polynomials = new List<Polynomial>();
			var divisions = (To - From) / n;
			var lowerStep = From;

			for(var i = 0; i < n; i++) {
				var upperStep = lowerStep + divisions;

				polynomials.Add(new Polynomial(Coefficients, lowerStep, upperStep));

				lowerStep = upperStep;
			}

			return polynomials;
		}

		/// <summary>
		/// Computes the derivative of the polynomial with respect to x.
		/// </summary>
		/// <returns>New polynomial representing the derivative</returns>
		public Polynomial Derivative() {
			// Constants and empty arrays both give a single zero coefficient, so the result is
			// never empty.
			if(Coefficients.Length <= 1) {
				// Derivative of constant (or empty) polynomial is 0
				return PolynomialBuilder
					.CreatePolynomial()
					.Coefficients(new double[1])
					.From(From)
					.To(To);
			}

			var derivedCoeffs = new double[Coefficients.Length - 1];
			for(var i = 1; i < Coefficients.Length; i++) {
				// f'(x) = c_i * i * x^(i-1)
				derivedCoeffs[i - 1] = Coefficients[i] * i;
			}

			return PolynomialBuilder
					.CreatePolynomial()
					.Coefficients(derivedCoeffs)
					.From(From)
					.To(To);
		}

		/// <summary>
		/// Measures how different are the shape (format) of two polynomials, ignoring amplitude.
		/// Returns a value between 0 and 1:
		///  - 0 = same shape (one is a scaled version of the other)
		///  - 1 = completely different shapes (orthogonal)
		/// </summary>
		public double ScaleInvariantShapeDeviation(Polynomial other) {
			// Energies and the inner product are integrals over this polynomial's domain only,
			// including the other polynomial's values there.
			double eA = Energy(this);
			double eB = Energy(other);

			double dot = InnerProduct(other);

			if(eA <= 1e-30 || eB <= 1e-30) {
				if(eA <= 1e-30 && eB <= 1e-30) {
					return 0; // both zero -> same
				} else {
					return 1; // one zero, other not -> totally different shape
				}
			}
			var denom = System.Math.Sqrt(eA * eB);
			var cosTheta = dot / denom;

			// Clamp for numerical safety
			cosTheta = System.Math.Max(-1, System.Math.Min(1, cosTheta));

			// Map to [0,1]
			var shapeError = System.Math.Sqrt(System.Math.Max(0, 1 - cosTheta * cosTheta));

			return shapeError;
		}

		/// <summary>
		/// Returns numberOfSplits + 2 points that include both ends. Example: 3 splits on [0, 4]
		/// sample at 0, 1, 2, 3 and 4.
		/// </summary>
		public List<Point2D> EvaluatePoints(int numberOfSplits) {
			var points = new List<Point2D>();

			points.Add(new Point2D(From, Evaluate(From)));

			if(numberOfSplits > 0) {
				var lengthBetweenPoints = Length() / (numberOfSplits + 1);

				for(var i = 1; i <= numberOfSplits; i++) {
					var point = From + i * lengthBetweenPoints;

					points.Add(new Point2D(point, Evaluate(point)));
				}
			}

			points.Add(new Point2D(To, Evaluate(To)));

			return points;
		}

		/// <summary>
		/// Relative Function deviation (Amplitude-adjusted deviation)
		/// </summary>
		/// <returns>value in the range [0, inf)</returns>
		/// <remarks>
		/// It tells you how much of the “signal energy” lies outside the projection (i.e., not explained by it).
		///  - 0 → perfect match (no relative error)
		///  - 1 → projection contributes nothing (all energy is error)
		/// </remarks>
		public double RelativeDeviation(Polynomial other) {
			var innerProduct = InnerProduct(other);
			var otherEnergy = Energy(other);
			var thisEnergy = Energy(this);

			if(thisEnergy <= 1e-30) {
				return 0; // this zero -> no deviation
			}

			if(otherEnergy <= 1e-30) {
				return 1; // other zero -> fully deviates
			}

			// This is the least-squares scale of other onto this. The result is the norm of the
			// unexplained residual relative to the norm of this polynomial.
			var amplitudeFactor = innerProduct / otherEnergy;
			var err = Subtract(other.Scale(amplitudeFactor));
			var errEnergy = Energy(err);
			var relative = System.Math.Sqrt(System.Math.Max(0, errEnergy / thisEnergy));

			return relative;
		}

		/// <summary>
		/// Returns the cosine similarity between two polynomials treated as vectors in L2.
		/// </summary>
		/// <remarks>
		/// Cosine Similarity = innerProduct / (|a| * |b|)
		///  - similarity = +1 → same shape (same direction)
		///  - similarity = 0 → completely different shapes
		/// </remarks>
		/// <returns>Similarity Value from -1 (opposite direction) up to 1 (same shape - direction).</returns>
		public double CosineSimilarityL2(Polynomial other) {
			var innerProduct = InnerProduct(other);
			var lengthA = System.Math.Sqrt(Energy(this));
			var lengthB = System.Math.Sqrt(Energy(other));

			if(lengthA <= 1e-30 || lengthB <= 1e-30) {
				return 0; // degenerate
			}

			var cosTheta = innerProduct / (lengthA * lengthB);

			cosTheta = System.Math.Max(-1, System.Math.Min(1, cosTheta));

			return cosTheta;
		}

		public Polynomial Scale(double s) {
			var scaled = new double[Coefficients.Length];

			for(var i = 0; i < scaled.Length; i++) {
				scaled[i] = Coefficients[i] * s;
			}

			return new Polynomial(scaled, From, To);
		}

		public double MaxAbsDeviation(Polynomial other, int steps = 1000) {
			var step = (To - From) / steps;
			var maxDeviation = 0.0;

			for(var i = 0; i <= steps; i++) {
				var x = From + i * step;
				maxDeviation = System.Math.Max(maxDeviation, System.Math.Abs(Evaluate(x) - other.Evaluate(x)));
			}

			return maxDeviation;
		}

		public List<double> FindIntersections(double step = 0.01) {
			var intersections = new List<double>();

			var xPrev = From;
			var yPrev = Evaluate(xPrev);

			// Adding step repeatedly can drift, so To itself may not be sampled. A root between
			// the last sample and To is then not found.
			for(var x = From + step; x <= To; x += step) {
				var yCurr = Evaluate(x);

				// Check for sign change (crossing zero)
				if(yPrev * yCurr <= 0) {
					// Use bisection for a more precise root:
					var root = Bisection(xPrev, x);
					intersections.Add(root);
				}

				xPrev = x;
				yPrev = yCurr;
			}

			return intersections;
		}

		private double Bisection(double a, double b, double tolerance = 1e-6) {
			var fa = Evaluate(a);
			var fb = Evaluate(b);

			if(fa * fb > 0) {
				throw new ArgumentException("No sign change in interval.");
			}

			// Halves the bracket until it is at most tolerance wide, then returns its midpoint.
			while((b - a) > tolerance) {
				var mid = (a + b) / 2;
				var fm = Evaluate(mid);

				if(fa * fm <= 0) {
					b = mid;
					fb = fm;
				} else {
					a = mid;
					fa = fm;
				}
			}

			return (a + b) / 2; // Approximate root
		}

		/// <summary>
		/// Computes the maximum relative deviation between this polynomial (f) and another polynomial (g) over the intersection domain.
		/// The relative deviation at each x-point is:
		/// |f(x) - g(x)| / max(eps, |g(x)|)
		/// </summary>
		/// <param name="other">Reference polynomial (g)</param>
		/// <param name="steps">Number of sampling steps</param>
		/// <param name="eps">Minimum abs denominator value to use [constant to avoid division by zero]</param>
		/// <returns>max relative deviation</returns>
		public double MaxRelativeDeviation(Polynomial other, int steps = 1000, double eps = 1e-12) {
			var step = (To - From) / steps;
			var maxRelativeDeviation = 0.0;

			for(var i = 0; i <= steps; i++) {
				var x = From + i * step;
				// The denominator is kept at least eps, so where g is near zero the reported
				// deviation becomes very large instead of dividing by zero.
				var denominator = System.Math.Max(eps, System.Math.Abs(other.Evaluate(x)));
				var relativeDeviation = System.Math.Abs(Evaluate(x) - other.Evaluate(x)) / denominator;
				maxRelativeDeviation = System.Math.Max(maxRelativeDeviation, relativeDeviation);
			}

			return maxRelativeDeviation;
		}

		/// <summary>
		/// ∫ this·b over this polynomial's [From, To].
		/// </summary>
		private double InnerProduct(Polynomial b) {
			var poly = Multiply(b)
				.Integrate(0);

			var toEval = poly.Evaluate(To);
			var fromEval = poly.Evaluate(From);

			return toEval - fromEval;
		}

		private double Energy(Polynomial a) {
			var squared = a.Multiply(a).Integrate(0);

			return squared.Evaluate(To) - squared.Evaluate(From);
		}

		public double StandardDeviationShapeOnly(Polynomial other) {
			var innerProduct = InnerProduct(other);
			var energyExact = Energy(other);

		    // When the reference is zero no scale can be fitted, so the plain RMSE against zero is
		    // returned instead.
		    if(energyExact <= 1e-30) {
				// Exact polynomial is zero
				if(Energy(this) <= 1e-30) {
					return 0; // both zero
				}

				return StandardDeviationFromExact(other);
			}

			// Least squares scaling factor
			var scale = innerProduct / energyExact;

			// Scale the exact to match this in L2
			var scaledExact = other.Scale(scale);

			var residual = Subtract(scaledExact);
			
			// Compute L2 error normalized by domain size to get "average std dev"
			var squaredError = Energy(residual) / (To - From);
			
			return System.Math.Sqrt(System.Math.Max(0, squaredError));
		}

		public double StandardDeviationFromExact(Polynomial other) {
			var residual = Subtract(other);
			var squaredResidual = residual.Multiply(residual);

			var integrated = squaredResidual.Integrate(0);
			var squaredError = (integrated.Evaluate(To) - integrated.Evaluate(From)) / (To - From);

			var rmse = System.Math.Sqrt(System.Math.Max(0, squaredError));

			return rmse;
		}

		/// <summary>
		/// This sums the RMSE against each polynomial rather than combining the squared errors.
		/// </summary>
		public double StandardDeviationFromExact(List<Polynomial> others) {
			var rootMeanSquared = 0.0;

			foreach(var item in others) {
				var polynomial = new Polynomial(Coefficients, From, To);

				rootMeanSquared += polynomial.StandardDeviationFromExact(item);
			}

			return rootMeanSquared;
		}

		private Polynomial Subtract(Polynomial b) {
			var maxLen = System.Math.Max(Coefficients.Length, b.Coefficients.Length);
			var c = new double[maxLen];
			for(var i = 0; i < maxLen; i++) {
				var a = i < Coefficients.Length ? Coefficients[i] : 0;
				var b2 = i < b.Coefficients.Length ? b.Coefficients[i] : 0;
				c[i] = a - b2;
			}

			return new Polynomial(c, From, To);
		}

		public Polynomial Multiply(Polynomial b) {
			var n = Coefficients.Length;
			var m = b.Coefficients.Length;

			var result = new double[n + m - 1];

			for(var i = 0; i < n; i++) {
				var ci = Coefficients[i];

				// Near-zero coefficients are skipped, so they contribute exactly nothing to the
				// product.
				if(System.Math.Abs(ci) < 1e-18) {
					continue;
				}

				for(var j = 0; j < m; j++) {
					result[i + j] += ci * b.Coefficients[j];
				}
			}

			// Trim tiny trailing coefficients
			var lastIndex = result.Length - 1;

			// Trailing terms below 1e-15 are dropped, but at least one coefficient is always kept.
			while(lastIndex > 0 && System.Math.Abs(result[lastIndex]) < 1e-15) {
				lastIndex--;
			}

			// Resize if trimmed
			if(lastIndex < result.Length - 1) {
				Array.Resize(ref result, lastIndex + 1);
			}

			return new Polynomial(result, From, To);
		}

		public bool IsZero() {
			return IsZero(1e-6);
		}

		public bool IsZero(double tolerance) {
			foreach(var coeff in Coefficients) {
				if(System.Math.Abs(coeff) > tolerance) {
					return false;
				}
			}

			return true;
		}

		public bool IsIntersecting(LineSegment1D lineSegment) {
			// Only a real overlap counts. Segments that merely touch an end within 1e-6 return
			// false.
			if(lineSegment.Max() <= From + 1e-6) {
				return false;
			}

			if(To - 1e-6 <= lineSegment.Min()) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Callers should check IsIntersecting first. Without an overlap the clipped bounds are not
		/// increasing and the constructor throws.
		/// </summary>
		public Polynomial SelectPartWithin(LineSegment1D lineSegment) {
			var selectedFrom = System.Math.Max(From, lineSegment.Min());
			var selectedTo = System.Math.Min(To, lineSegment.Max());

			return new Polynomial(Coefficients, selectedFrom, selectedTo);
		}

		public List<Polynomial> SelectPolynomialPartsWithin(List<Polynomial> polynomials) {
			var selected = new List<Polynomial>();
			var lineSegment1D = LineSegment1D.NewLineSegment()
				.Point1(From)
				.Point2(To);

			var intersectingPolynomials = polynomials.Where(x => x.IsIntersecting(lineSegment1D));

			foreach(var polynomial in intersectingPolynomials) {
				selected.Add(polynomial.SelectPartWithin(lineSegment1D));
			}

			return selected;
		}

		public bool IsPointWithinDomainArea(double point) {
			if(point < From || point > To) {
				return false;
			}

			return true;
		}

		public double Length() {
			return To - From;
		}

		public double Center() {
			return From + (To - From) / 2;
		}

		/// <summary>
		/// Performs a least-squares polynomial fit to the given polynomials by minimizing the total squared error.
		/// </summary>
		/// <param name="polynomials">Polynomials to fit</param>
		/// <returns>Best fitted Polynomial</returns>
		public static Polynomial LeastSquaresFit(List<Polynomial> polynomials, int degree) {
			// The result spans the outermost bounds. Gaps between pieces contribute nothing to the
			// fit, and overlaps count twice.
			var from = polynomials.Min(p => p.From);
			var to = polynomials.Max(p => p.To);       
			var n = degree + 1;

			// Normal equations: (A^T * A) * coeffs = A^T * y
			// We'll build A^T*A and A^T*y by summing over all polynomials
			var ATA = new double[n, n];
			var ATy = new double[n];

			foreach(var poly in polynomials) {
				// For each basis function x^i, x^j over [From, To]
				for(var i = 0; i < n; i++) {
					for(var j = 0; j < n; j++) {
						// This is the continuous normal matrix: entry (i, j) accumulates ∫x^(i+j)
						// over each piece's own domain.
						ATA[i, j] += IntegratePower(poly.From, poly.To, i + j);
					}

					ATy[i] += IntegratePolyTimesPower(poly, i);
				}
			}

			// Solve ATA * coeffs = ATy
			var coeffs = LinearOperations.CreateLinearSolverBuilder()
				.WithMatrix(ATA)
				.WithVector(ATy)
				.Solve();

			return new Polynomial(coeffs, from, to);
		}

		public static List<Polynomial> Reverse(List<Polynomial> polynomials, double endPoint) {
			if(polynomials == null || polynomials.Count == 0) {
				return new List<Polynomial>();
			}

			var results = new List<Polynomial>();

			// Pieces are processed last to first and each x is mirrored as endPoint - x, so the
			// output is in increasing order again.
			for(var i = polynomials.Count - 1; -1 < i; i--) {
				var original = polynomials[i];
				var xToStart = endPoint - original.To;
				var xCenterToStart = endPoint - original.Center(); ;
				var xFromStart = endPoint - original.From;

				// A quadratic through three points reproduces pieces of degree 2 or less exactly.
				// Higher degrees are approximated.
				var reversed = PolynomialBuilder.CreatePolynomialFitter()
					.WithX(new[] { xToStart, xCenterToStart, xFromStart })
					.WithY(new[] { original.Evaluate(original.To), original.Evaluate(original.Center()), original.Evaluate(original.From) })
					.WithDegree(2)
					.UseXRangeAsDomain()
					.Solve();

				results.Add(reversed);
			}

			return results;
		}

		// Compute ∫_{a}^{b} x^k dx safely for k >= 0
		private static double IntegratePower(double a, double b, int k) {
			return (System.Math.Pow(b, k + 1) - System.Math.Pow(a, k + 1)) / (k + 1);
		}

		// Compute ∫ p(x) * x^k dx over [From, To]
		private static double IntegratePolyTimesPower(Polynomial poly, int k) {
			var sum = 0.0;

			for(var i = 0; i < poly.Coefficients.Length; i++) {
				var exp = i + k;
				var c = poly.Coefficients[i];
				sum += c * (System.Math.Pow(poly.To, exp + 1) - System.Math.Pow(poly.From, exp + 1)) / (exp + 1);
			}

			return sum;
		}

		public bool Equals(Polynomial other) {
			return Equals(other, 6);
		}

		/// <summary>
		/// Tolerance in decimals example:
		///     If you invoke this method with the decimal tolerance value of 3, it will consider the decimals with 3 places
		/// </summary>
		public bool Equals(Polynomial other, int decimalTolerance) {
			// A value of 6 decimals means a tolerance of 1e-6. It applies to both bounds and every
			// coefficient.
			return Equals(other, System.Math.Pow(10, -decimalTolerance));
		}

		public bool Equals(Polynomial other, double tolerance) {
			if(System.Math.Abs(From - other.From) > tolerance) {
				return false;
			}

			if(System.Math.Abs(To - other.To) > tolerance) {
				return false;
			}

			if(Coefficients.Length != other.Coefficients.Length) {
				return false;
			}

			for(var i = 0; i < Coefficients.Length; i++) {
				if(System.Math.Abs(Coefficients[i] - other.Coefficients[i]) > tolerance) {
					return false;
				}
			}

			return true;
		}

		public override string ToString() {
			var polynomialString = new StringBuilder();

			for(var i = 0; i < Coefficients.Length; i++) {
				polynomialString.Append(Coefficients[i]).Append("x^").Append(i);

				// The plus sign is only written when the next coefficient is non-negative, because
				// negatives print their own sign.
				if(i < Coefficients.Length - 1 && Coefficients[i + 1] >= 0) {
					polynomialString.Append("+");
				}
			}

			return $"{polynomialString} - Polynomial from {From} to {To} with coefficients: {string.Join(", ", Coefficients)}";
		}

		/// <summary>
		/// This modifies and returns the list that is passed in.
		/// </summary>
		public static List<Polynomial> Join(List<Polynomial> originalPolynomials) {
			for(var order = 0; order < originalPolynomials.Count - 1; order++) {
				var current = originalPolynomials[order];

				if(!current.IsContinuously(originalPolynomials[order + 1])) {
					continue;
				}

				originalPolynomials[order] = current.Join(originalPolynomials[order + 1]);

				originalPolynomials.RemoveAt(order + 1);
				// Stepping back rechecks the merged piece against its new neighbour, so chains
				// such as A, B, C collapse into one piece.
				order--;
			}

			return originalPolynomials;
		}

		public Polynomial Join(Polynomial polynomial) {
			if(!IsContinuously(polynomial)) {
				return this;
			}

			var joinedFrom = System.Math.Min(From, polynomial.From);
			var joinedTo = System.Math.Max(To, polynomial.To);

			// The coefficients of this polynomial are kept, so differences up to the 1e-4
			// continuity tolerance are discarded.
			return new Polynomial(Coefficients, joinedFrom, joinedTo);
		}

		/// <summary>
		/// Verifies whether the two polynomials are adjacent and approximately equal based on their coefficients
		/// </summary>
		public bool IsContinuously(Polynomial polynomial) {
			if(Coefficients.Length != polynomial.Coefficients.Length) {
				return false;
			}

			// Adjacency is accepted on either side within 1e-6.
			var isAdjacentPolynomial = System.Math.Abs(polynomial.From - To) <= 1e-6 || System.Math.Abs(From - polynomial.To) <= 1e-6;

			if(!isAdjacentPolynomial) {
				return false;
			}

			for(var i = 0; i < Coefficients.Length; i++) {
				if(System.Math.Abs(Coefficients[i] - polynomial.Coefficients[i]) > 0.0001) {
					return false;
				}
			}

			return true;
		}

		private bool ZeroArea(double area) {
			return System.Math.Abs(area) < 1e-12;
		}
	}
}
