namespace Common.Math
{
    using Common.Geometry;

    /// <summary>
    /// A 3×3 matrix over the program's own points: rotation matrices of quaternions, the
    /// determinant of three plane normals, and a matrix times a vector. Built like the matrix of
    /// the StruXML part (002), on Common's Point3D and Quaternion.
    /// </summary>
    public class Matrix3X3
    {
        private double[,] array = new double[3, 3];

        public Matrix3X3()
        {
        }

        /// <summary>
        /// The vectors become the columns.
        /// </summary>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D, Point3D forwardVector3D)
        {
            Array = new[,]
            {
                { leftVector3D.X, upVector3D.X, forwardVector3D.X },
                { leftVector3D.Y, upVector3D.Y, forwardVector3D.Y },
                { leftVector3D.Z, upVector3D.Z, forwardVector3D.Z }
            };
        }

        /// <summary>
        /// The third column is left × up.
        /// </summary>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D)
            : this(leftVector3D, upVector3D, new Point3D(leftVector3D).CrossProduct(upVector3D))
        {
        }

        /// <summary>
        /// An array that is not 3×3 is ignored and the matrix stays as it was.
        /// </summary>
        public double[,] Array
        {
            get => array;
            set
            {
                if (value.GetLength(0) != 3 || value.GetLength(1) != 3)
                {
                    return;
                }

                array = value;
            }
        }

        /// <summary>
        /// Matrix × column vector.
        /// </summary>
        public Point3D Multiplication(Point3D vector)
        {
            var x = (vector.X * Array[0, 0]) + (vector.Y * Array[0, 1]) + (vector.Z * Array[0, 2]);
            var y = (vector.X * Array[1, 0]) + (vector.Y * Array[1, 1]) + (vector.Z * Array[1, 2]);
            var z = (vector.X * Array[2, 0]) + (vector.Y * Array[2, 1]) + (vector.Z * Array[2, 2]);
            return new Point3D(x, y, z);
        }

        public double Determinant()
        {
            return Array[0, 0] * ((Array[1, 1] * Array[2, 2]) - (Array[1, 2] * Array[2, 1]))
                   - Array[0, 1] * ((Array[1, 0] * Array[2, 2]) - (Array[1, 2] * Array[2, 0]))
                   + Array[0, 2] * ((Array[1, 0] * Array[2, 1]) - (Array[1, 1] * Array[2, 0]));
        }

        /// <summary>
        /// The rotation as a quaternion; the branch keeps the square root argument largest.
        /// </summary>
        public Quaternion ConvertTransformationMatrixToQuaternion()
        {
            double qw;
            double qx;
            double qy;
            double qz;
            var trace = Array[0, 0] + Array[1, 1] + Array[2, 2];
            if (trace > 0.0)
            {
                var s = 0.5 / System.Math.Sqrt(trace + 1.0);
                qw = 0.25 / s;
                qx = (Array[2, 1] - Array[1, 2]) * s;
                qy = (Array[0, 2] - Array[2, 0]) * s;
                qz = (Array[1, 0] - Array[0, 1]) * s;
            }
            else if ((Array[0, 0] > Array[1, 1]) && (Array[0, 0] > Array[2, 2]))
            {
                var s = 2.0 * System.Math.Sqrt(1.0 + Array[0, 0] - Array[1, 1] - Array[2, 2]);
                qw = (Array[2, 1] - Array[1, 2]) / s;
                qx = 0.25 * s;
                qy = (Array[0, 1] + Array[1, 0]) / s;
                qz = (Array[0, 2] + Array[2, 0]) / s;
            }
            else if (Array[1, 1] > Array[2, 2])
            {
                var s = 2.0 * System.Math.Sqrt(1.0 + Array[1, 1] - Array[0, 0] - Array[2, 2]);
                qw = (Array[0, 2] - Array[2, 0]) / s;
                qx = (Array[0, 1] + Array[1, 0]) / s;
                qy = 0.25 * s;
                qz = (Array[1, 2] + Array[2, 1]) / s;
            }
            else
            {
                var s = 2.0 * System.Math.Sqrt(1.0 + Array[2, 2] - Array[0, 0] - Array[1, 1]);
                qw = (Array[1, 0] - Array[0, 1]) / s;
                qx = (Array[0, 2] + Array[2, 0]) / s;
                qy = (Array[1, 2] + Array[2, 1]) / s;
                qz = 0.25 * s;
            }

            return new Quaternion(qw, qx, qy, qz);
        }
    }
}
