/*
 * Merges 2D line loads that continue one another into single longer loads. Join drops loads with
 * no load value at the PDF decimal setting and checks whether every line is vertical or
 * horizontal. It sorts by placement using that result, then extends each constant load over the
 * loads that start where it ends and removes them. State lives in the LineLoads field and the two
 * placement flags, so each Join call overwrites the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Domain.Rotation2D.Loads.Line;
using FluentPDF.File;

namespace WelveTia.Services.Loads.Builder.Line {
    public class JoinLineLoads2D<T> where T : ILineSegment2DLoad2D {
        private readonly IPdfBuilder pdfBuilder;

        protected List<T> LineLoads;
        private bool xPlacementConstant;
        private bool yPlacementConstant;

        public JoinLineLoads2D(IPdfBuilder pdfBuilder) {
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// The flags must be set after filtering and before sorting, because OrderByPlacement reads
        /// them. The returned list is the LineLoads field itself.
        /// </summary>
        public IEnumerable<T> Join(IEnumerable<T> inputLineLoads) {
            if (inputLineLoads == null) {
                return new List<T>();
            }
            LineLoads = inputLineLoads.Where(x => x.LoadSegment.AnyLoad(pdfBuilder.Settings.Decimal.GetDecimalRounding())).ToList();
            xPlacementConstant = IsXValueConstant();
            yPlacementConstant = IsYValueConstant();
            LineLoads = OrderByPlacement(LineLoads).ToList();
            CombineLineLoads();
            return LineLoads;
        }

        private void CombineLineLoads() {
            // CombineLoad can remove loads on either side of the current one, which shifts its
            // index. LastIndexOf searches backwards from the old position to find where it now
            // sits. For example, in [A,B,C], if B absorbs A then B moves to 0, so the loop resumes
            // at C.
            for (int index = 0; index < LineLoads.Count; index++) {
                T current = LineLoads[index];
                CombineLoad(current);
                index = LineLoads.LastIndexOf(current, Math.Min(index, LineLoads.Count - 1));
            }
        }

        private void CombineLoad(T lineLoad) {
            // Only uniform loads can be joined, and only with other uniform loads of the same
            // value.
            if (!lineLoad.LoadSegment.IsForceConstant()) {
                return;
            }
            // Values count as equal within 10 to the power of minus the decimal setting, so 2
            // decimals give 0.01.
            List<T> lineLoads = LineLoads.Where(x => x.IsParallel(lineLoad)
                                                     && !x.Equals(lineLoad)
                                                     && x.LoadSegment.IsForceConstant()
                                                     && Math.Abs(x.LoadSegment.GetStartValue() - lineLoad.LoadSegment.GetStartValue()) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())
                                                     && x.Location.GetDirection().Equals(lineLoad.Location.GetDirection())).ToList();
            var lineLoadsToCombine = new List<T>();
            foreach (T loadLine2D in lineLoads) {
                // Candidates are taken in sorted order, and the end point moves forward as each
                // one is absorbed. So A 0–2, B 2–5 and C 5–7 with equal values become one load
                // from 0 to 7 in a single call. The end point is deep-copied so the extended load
                // does not share its point with the removed one.
                if (loadLine2D.Location.GetStartPoint().Equals(lineLoad.Location.GetEndPoint(), 1)) {
                    lineLoad.Location.SetEndPoint(loadLine2D.Location.GetEndPoint().DeepCopy());
                    lineLoadsToCombine.Add(loadLine2D);
                }
            }
            foreach (T lineLoadToCombine in lineLoadsToCombine) {
                LineLoads.Remove(lineLoadToCombine);
            }
        }

        /// <summary>
        /// Coordinates are rounded with Round(1), so nearly equal positions tie and the next key
        /// decides. A set that is both X- and Y-constant takes the X branch.
        /// </summary>
        private IEnumerable<T> OrderByPlacement(IEnumerable<T> lineLoads) {
            if (xPlacementConstant) {
                return lineLoads.OrderBy(x => x.Location.GetStartPoint().X.Round(1)).ThenBy(x => x.Location.GetStartPoint().Y.Round(1)).ThenBy(x => x.Location.GetEndPoint().Y.Round(1)).ToList();
            }
            if (yPlacementConstant) {
                return lineLoads.OrderBy(x => x.Location.GetStartPoint().Y.Round(1)).ThenBy(x => x.Location.GetStartPoint().X.Round(1)).ThenBy(x => x.Location.GetEndPoint().X.Round(1)).ToList();

            }
            return lineLoads.OrderBy(x => x.Location.GetStartPoint().X.Round(1)).ThenBy(x => x.Location.GetEndPoint().X.Round(1)).ToList();
        }

        /// <summary>
        /// An empty list gives true, which only selects the X ordering.
        /// </summary>
        private bool IsXValueConstant() {
            return LineLoads.All(lineLoad => lineLoad.Location.IsXPointConstant());
        }

        private bool IsYValueConstant() {
            return LineLoads.All(lineLoad => lineLoad.Location.IsYPointConstant());
        }
    }
}
