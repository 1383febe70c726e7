/*
 * Reduces an augmented matrix in place to reduced row echelon form by Gauss-Jordan elimination.
 * For each row it finds the next column with a nonzero entry at or below that row and swaps that
 * row up. It then scales the pivot to 1 and subtracts multiples of the pivot row from every other
 * row to clear the column.
 */
using System;

namespace FluentPDF.Mathematical
{
    internal static class ToReducedRowEchelonForm
    {
        public static void Convert(double[][] array)
        {
            var lead = 0;
            var rows = array.Length;
            var columns = array[0].Length;

            for (var row = 0; row < rows; row++) {
                if (array[0].Length <= lead) {
                    return;
                }

                var index = row;

                // The zero test is exact; a column with only zeros left is skipped, and running
                // out of columns ends the reduction early.
                while (array[index][lead] == 0.0) {
                    index++;
                    if (rows == index) {
                        index = row;
                        lead++;
                        if (columns == lead) {
                            return;
                        }
                    }
                }

                double temp;
                (array[index], array[row]) = (array[row], array[index]);

                temp = array[row][lead];
                for (var i = 0; i < array[0].Length; i++) {
                    array[row][i] /= temp;
                }

                index = 0;
                while (index < rows) {
                    if (index != row) {
                        temp = array[index][lead];
                        for (var i = 0; i < columns; i++) {
                            array[index][i] -= temp * array[row][i];
                        }
                    }

                    index++;
                }

                lead++;
            }
        }
    }
}
