/*
 * Holds a 3×3 matrix of doubles and provides the operations a geometric transform needs:
 * multiplying a Point3D by it, scaling, inverting, taking determinants and converting a rotation
 * matrix to a Quaternion. All operations read and write the one Array property, whose setter only
 * accepts 3×3 arrays. Inverse3X3 and Multiplication(double) change the instance in place, so
 * callers who need the original should take DeepCopy first. ShallowCopy instead shares the same
 * underlying array with the source instance.
 */
namespace Fluent.StruXML.Geometry
{
    using System;

    /// <summary>
    /// Matrix3X3.
    /// </summary>
    public class Matrix3X3
    {
        /// <summary>
        /// Starts as an all-zero 3×3 array, so a matrix built with the parameterless or false-flag
        /// constructor has determinant 0 and Inverse3X3 leaves it unchanged.
        /// </summary>
        private double[,] array = new double[3, 3];

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3X3"/> class.
        /// .
        /// </summary>
        public Matrix3X3()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3X3"/> class.
        /// .
        /// </summary>
        /// <param name="array">Array.</param>
        public Matrix3X3(double[,] array)
        {
            // The array is stored by reference, not copied, so later edits to the caller's array
            // show through this matrix.
            this.Array = array;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3X3"/> class.
        /// .
        /// </summary>
        /// <param name="unitVector">Boolean value for unit matrix.</param>
        public Matrix3X3(bool unitVector = false)
        {
            // With false the matrix stays all zeros; with true each diagonal entry becomes 1,
            // giving the identity.
            if (!unitVector)
            {
                return;
            }

            for (var i = 0; i < 3; i++)
            {
                this.Array[i, i] = 1.0;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3X3"/> class.
        /// .
        /// </summary>
        /// <param name="leftVector3D">Left vector.</param>
        /// <param name="upVector3D">Up vector.</param>
        /// <param name="forwardVector3D">Forward vector.</param>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D, Point3D forwardVector3D)
        {
            // The three vectors become the columns (left, up, forward), so Multiplication(Point3D)
            // maps the local axis (1,0,0) to leftVector3D, (0,1,0) to upVector3D and (0,0,1) to
            // forwardVector3D.
            this.Array = new[,]
                             {
                                 { leftVector3D.X, upVector3D.X, forwardVector3D.X },
                                 { leftVector3D.Y, upVector3D.Y, forwardVector3D.Y },
                                 { leftVector3D.Z, upVector3D.Z, forwardVector3D.Z }
                             };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix3X3"/> class.
        /// .
        /// </summary>
        /// <param name="leftVector3D">Left vector.</param>
        /// <param name="upVector3D">Up vector.</param>
        public Matrix3X3(Point3D leftVector3D, Point3D upVector3D)
            : this(leftVector3D, upVector3D, new Point3D(leftVector3D).CrossProduct(upVector3D))
        {

        }

        /// <summary>
        /// Gets or sets array.
        /// </summary>
        public double[,] Array
        {
            // Returns the live array, so writing to an element changes this matrix directly.
            get => this.array;

            set
            {
                // An array of any other shape is silently ignored and the previous array is kept,
                // with no exception raised.
                if (!this.SizeIs3X3(value))
                {
                    return;
                }

                this.array = value;
            }
        }

        /// <summary>
        /// Multiplication with a <see cref="Point3D"/>.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <returns>The <see cref="Point3D"/>.</returns>
        public Point3D Multiplication(Point3D vector)
        {
            // Row-major product M·v: each result component is the dot product of one matrix row
            // with the vector; with the identity matrix, (2,3,4) comes back as (2,3,4).
            var x = (vector.X * this.Array[0, 0]) + (vector.Y * this.Array[0, 1]) + (vector.Z * this.Array[0, 2]);
            var y = (vector.X * this.Array[1, 0]) + (vector.Y * this.Array[1, 1]) + (vector.Z * this.Array[1, 2]);
            var z = (vector.X * this.Array[2, 0]) + (vector.Y * this.Array[2, 1]) + (vector.Z * this.Array[2, 2]);
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Inverse 3X3.
        /// </summary>
        /// <returns>Inverted matrix.</returns>
        public Matrix3X3 Inverse3X3()
        {
            // The determinant is taken from the current array before it is overwritten, and is
            // needed again at the end for the 1/det scale.
            var determinant = this.Determinant(this.array);
            // A determinant below 1e-8 in magnitude is treated as singular, and the matrix is
            // returned unchanged rather than inverted.
            if (Math.Abs(determinant) < 1e-8)
            {
                return this;
            }

            // Builds the adjugate directly: entry [r,c] is the 2×2 minor that removes row c and
            // column r, and the cofactor sign is built in by swapping column order. For example,
            // entry [0,1] evaluates to a02·a21 − a01·a22. Every minor reads the old values because
            // the new array is assigned only after it is fully built.
            this.Array = new[,]
                             {
                             {
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[1, 1], this.Array[1, 2] },
                                             { this.Array[2, 1], this.Array[2, 2] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 2], this.Array[0, 1] },
                                             { this.Array[2, 2], this.Array[2, 1] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 1], this.Array[0, 2] },
                                             { this.Array[1, 1], this.Array[1, 2] }
                                         })
                             },
                             {
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[1, 2], this.Array[1, 0] },
                                             { this.Array[2, 2], this.Array[2, 0] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 0], this.Array[0, 2] },
                                             { this.Array[2, 0], this.Array[2, 2] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 2], this.Array[0, 0] },
                                             { this.Array[1, 2], this.Array[1, 0] }
                                         })
                             },
                             {
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[1, 0], this.Array[1, 1] },
                                             { this.Array[2, 0], this.Array[2, 1] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 1], this.Array[0, 0] },
                                             { this.Array[2, 1], this.Array[2, 0] }
                                         }),
                                 this.Determinant(
                                     new[,]
                                         {
                                             { this.Array[0, 0], this.Array[0, 1] },
                                             { this.Array[1, 0], this.Array[1, 1] }
                                         })
                             }
                             };

            // Dividing the adjugate by the determinant yields the inverse; for a matrix with
            // determinant 2 every entry is halved.
            var scalar = 1.0 / determinant;
            // Multiplication(double) skips scaling when the factor is within 1e-5 of 1, so a
            // determinant within roughly that range of 1 leaves the adjugate unscaled.
            this.Multiplication(scalar);
            return this;
        }

        /// <summary>
        /// Multiplication with scalar.
        /// </summary>
        /// <param name="scalar">Scalar input.</param>
        public void Multiplication(double scalar)
        {
            // Factors this close to 1 are treated as 1 and cause no change, which avoids a pass
            // over all nine entries.
            if (Math.Abs(scalar - 1) < 1e-5)
            {
                return;
            }

            for (var i = 0; i < this.Array.GetLength(0); i++)
            {
                for (var j = 0; j < this.Array.GetLength(1); j++)
                {
                    this.Array[i, j] = this.Array[i, j] * scalar;
                }
            }
        }

        /// <summary>
        /// Convert transformation matrix to quaternion.
        /// </summary>
        /// <returns>Global angle as quaternion.</returns>
        public Quaternion ConvertTransformationMatrixToQuaternion()
        {
            double qw;
            double qx;
            double qy;
            double qz;
            // The trace picks the branch. For a rotation matrix it equals 4·qw² − 1, so a positive
            // trace means qw is large enough to divide by without precision loss.
            var trace = (Array[0, 0] + Array[1, 1]) + Array[2, 2];
            // For the identity the trace is 3, so s = 0.5/2 = 0.25, qw = 1 and qx = qy = qz = 0.
            if (trace > 0.0)
            {
                var s = 0.5 / Math.Sqrt((trace + 1.0));
                qw = 0.25 / s;
                qx = (Array[2, 1] - Array[1, 2]) * s;
                qy = (Array[0, 2] - Array[2, 0]) * s;
                qz = (Array[1, 0] - Array[0, 1]) * s;
            }
            else if ((Array[0, 0] > Array[1, 1]) && (Array[0, 0] > Array[2, 2]))
            {
                // When the trace is not positive, the largest diagonal entry picks which of qx, qy
                // or qz is computed first, keeping s well above zero for the later divisions.
                var s = 2.0 * Math.Sqrt(((1.0 + Array[0, 0]) - Array[1, 1]) - Array[2, 2]);
                qw = (Array[2, 1] - Array[1, 2]) / s;
                qx = 0.25 * s;
                qy = (Array[0, 1] + Array[1, 0]) / s;
                qz = (Array[0, 2] + Array[2, 0]) / s;
            }
            else if (Array[1, 1] > Array[2, 2])
            {
                var s = 2.0 * Math.Sqrt(((1.0 + Array[1, 1]) - Array[0, 0]) - Array[2, 2]);
                qw = (Array[0, 2] - Array[2, 0]) / s;
                qx = (Array[0, 1] + Array[1, 0]) / s;
                qy = 0.25 * s;
                qz = (Array[1, 2] + Array[2, 1]) / s;
            }
            else
            {
                var s = 2.0 * Math.Sqrt(((1.0 + Array[2, 2]) - Array[0, 0]) - Array[1, 1]);
                qw = (Array[1, 0] - Array[0, 1]) / s;
                qx = (Array[0, 2] + Array[2, 0]) / s;
                qy = (Array[1, 2] + Array[2, 1]) / s;
                qz = 0.25 * s;
            }

            // Arguments are passed in w, x, y, z order.
            return new Quaternion(qw, qx, qy, qz);
        }

        /// <summary>
        /// Checks both dimensions, because a 3×2 or 2×3 array would otherwise be accepted by the
        /// Array setter.
        /// </summary>
        private bool SizeIs3X3(double[,] array)
        {
            if (array.GetLength(0) != 3 || array.GetLength(1) != 3)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calculate the determinant.
        /// </summary>
        /// <param name="matrix">Inputted matrix.</param>
        /// <returns>Double value of the determinant.</returns>
        public double Determinant(double[,] matrix)
        {
            // Only the row count is read, so the input is taken to be square, with size 2 or more.
            var size = matrix.GetLength(0);
            // The 2×2 case ends the recursion; for example {{1,2},{3,4}} gives 1·4 − 2·3 = −2.
            if (size == 2)
            {
                return (matrix[0, 0] * matrix[1, 1]) - (matrix[0, 1] * matrix[1, 0]);
            }

            var sign = 1.0;
            double determinant = 0;
            // One minor buffer is reused for every row. This is sound because each recursive call
            // allocates its own buffer and reads this one only before the next overwrite.
            var temp = new double[size - 1, size - 1];
            for (var i = 0; i < size; i++)
            {
                for (var j = 0; j < size - 1; j++)
                {
                    for (var k = 0; k < size - 1; k++)
                    {
                        // Rows above i are copied as they are and rows from i onward shift up by
                        // one, which drops row i. The column index is always k+1, which drops
                        // column 0.
                        if (j < i)
                        {
                            temp[j, k] = matrix[j, k + 1];
                        }
                        else
                        {
                            temp[j, k] = matrix[j + 1, k + 1];
                        }
                    }
                }

                // Laplace expansion down the first column with alternating signs; for the identity
                // only i = 0 contributes, giving 1·1 = 1.
                determinant += sign * this.Determinant(temp) * matrix[i, 0];
                sign = -sign;
            }

            return determinant;
        }

        /// <summary>
        /// Copy this <see cref="Matrix3X3"/> to returning a new instance of matrix3x3.
        /// </summary>
        /// <returns>The deep copy.</returns>
        public Matrix3X3 DeepCopy()
        {
            // Array.Clone on a rectangular double array copies all the values, so the copy and the
            // original can be changed independently.
            return new Matrix3X3(this.Array.Clone() as double[,]);
        }

        /// <summary>
        /// Copy this <see cref="Matrix3X3"/> to returning a new instance of matrix3x3.
        /// </summary>
        /// <returns>The shallow copy.</returns>
        public Matrix3X3 ShallowCopy()
        {
            // MemberwiseClone copies the array reference, so element writes through either
            // instance are seen by both until one of them is given a new array.
            return (Matrix3X3)this.MemberwiseClone();
        }
    }
}
