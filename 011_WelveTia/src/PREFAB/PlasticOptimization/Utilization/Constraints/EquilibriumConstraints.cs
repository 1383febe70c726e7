/*
 * Keeps six OR-Tools linear rows, three force components and three moment components, each created
 * as a band of ±1E-10 around zero, plus a local axis triad used to express forces.
 * AddForceVariable turns a global direction into local components using a Matrix3X3 built from the
 * local x and y directions, then adds the edge variable to the three force rows with those
 * components as coefficients. SetBounds later moves the centre of each band to a target force or
 * moment, so rows can be filled and re-targeted in either order before solving. Both constructors
 * set isInPlane to true, so only momentZ is ever moved by SetBounds here.
 */
using Common.Geometry;
using Common.Math;
using Google.OrTools.LinearSolver;
using JetBrains.Annotations;
using PREFAB.PlasticOptimization.Utilization.Variables.Edge;

namespace PREFAB.PlasticOptimization.Utilization.Constraints
{
    [UsedImplicitly]
    public class EquilibriumConstraints
    {
        /// <summary>
        /// Local axes used for projection; the single-argument constructor uses the global axes.
        /// Only the x and y directions feed the projection matrix, while z is only returned by its
        /// getter.
        /// </summary>
        private readonly Point3D xLocalDirection;
        private readonly Point3D yLocalDirection;
        private readonly Point3D zLocalDirection;
        /// <summary>
        /// True in both constructors and never reassigned here, so SetMomentBounds returns after
        /// momentZ and the X and Y moment rows keep their zero band.
        /// </summary>
        private readonly bool    isInPlane;
        /// <summary>
        /// Half-width of every equality band, e.g. a target of 5 becomes the row range [5 - 1E-10,
        /// 5 + 1E-10].
        /// </summary>
        private const    double  Tolerance = 1E-10;
        /// <summary>
        /// Each row's value is the sum of coefficient × variable over everything added through
        /// AddForceVariable or by callers using the getters.
        /// </summary>
        private readonly Constraint forceX;
        private readonly Constraint forceY;
        private readonly Constraint forceZ;
        private readonly Constraint momentX;
        private readonly Constraint momentY;
        private readonly Constraint momentZ;

        public EquilibriumConstraints(Solver solver)
        {
            isInPlane        = true;
            xLocalDirection  = new Point3D(1, 0, 0);
            yLocalDirection  = new Point3D(0, 1, 0);
            zLocalDirection  = new Point3D(0, 0, 1);
            // All rows start as near-zero equalities, meaning the contributions must cancel until
            // SetBounds gives them a non-zero target.
            forceX           = solver.MakeConstraint(-Tolerance, Tolerance);
            forceY           = solver.MakeConstraint(-Tolerance, Tolerance);
            forceZ           = solver.MakeConstraint(-Tolerance, Tolerance);
            momentX          = solver.MakeConstraint(-Tolerance, Tolerance);
            momentY          = solver.MakeConstraint(-Tolerance, Tolerance);
            momentZ          = solver.MakeConstraint(-Tolerance, Tolerance);
        }

        public EquilibriumConstraints(Solver solver, Point3D xLocalDirection, Point3D yLocalDirection, Point3D zLocalDirection)
        {
            isInPlane              = true;
            this.xLocalDirection   = xLocalDirection;
            this.yLocalDirection   = yLocalDirection;
            this.zLocalDirection   = zLocalDirection;
            forceX                 = solver.MakeConstraint(-Tolerance, Tolerance);
            forceY                 = solver.MakeConstraint(-Tolerance, Tolerance);
            forceZ                 = solver.MakeConstraint(-Tolerance, Tolerance);
            momentX                = solver.MakeConstraint(-Tolerance, Tolerance);
            momentY                = solver.MakeConstraint(-Tolerance, Tolerance);
            momentZ                = solver.MakeConstraint(-Tolerance, Tolerance);
        }

        public Point3D GetLocalXDirection() { return xLocalDirection; }

        public Point3D GetLocalYDirection() { return yLocalDirection; }

        public Point3D GetLocalZDirection() { return zLocalDirection; }

        public Constraint GetForceXConstraint() { return forceX; }

        public Constraint GetForceYConstraint() { return forceY; }

        public Constraint GetForceZConstraint() { return forceZ; }

        public Constraint GetMomentXConstraint() { return momentX; }

        public Constraint GetMomentYConstraint() { return momentY; }

        public Constraint GetMomentZConstraint() { return momentZ; }

        public void AddForceVariable(EdgeVariable variable, Point3D direction)
        {
            // Component i of localDirection becomes the variable's coefficient in row i, so a
            // force along a local axis enters only that axis's row.
            Point3D localDirection = new Matrix3X3(xLocalDirection, yLocalDirection).Multiplication(direction);
            variable.AddToConstraint(forceX, localDirection.X);
            variable.AddToConstraint(forceY, localDirection.Y);
            variable.AddToConstraint(forceZ, localDirection.Z);
        }

        public void SetBounds(Point3D forceBound, Point3D momentBound)
        {
            SetForceBounds(forceBound);
            SetMomentBounds(momentBound);
        }

        private void SetForceBounds(Point3D forceBound)
        {
            // Example: forceBound (0, 0, 10) keeps forceX and forceY at ±1E-10 and makes forceZ
            // range over [10 - 1E-10, 10 + 1E-10].
            forceX.SetBounds(forceBound.X - Tolerance, forceBound.X + Tolerance);
            forceY.SetBounds(forceBound.Y - Tolerance, forceBound.Y + Tolerance);
            forceZ.SetBounds(forceBound.Z - Tolerance, forceBound.Z + Tolerance);
        }

        private void SetMomentBounds(Point3D momentBound)
        {
            momentZ.SetBounds(momentBound.Z - Tolerance, momentBound.Z + Tolerance);
            // With isInPlane true, any X and Y values in momentBound are ignored.
            if (isInPlane) return;
            momentX.SetBounds(momentBound.X - Tolerance, momentBound.X + Tolerance);
            momentY.SetBounds(momentBound.Y - Tolerance, momentBound.Y + Tolerance);
        }
    }
}
