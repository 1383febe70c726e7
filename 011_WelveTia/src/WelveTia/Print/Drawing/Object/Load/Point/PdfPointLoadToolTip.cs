/*
 * Builds tooltip text for point loads. Each call starts a new text labelled P with the point's
 * coordinates, then appends a line for the force Q or the moment M. ForceTip is one shared field
 * that is replaced on each call, so AddPointToToolTip must run before the value is appended. The
 * text is read at the end of the same call.
 */
using System;
using Domain.UnitOfWork;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Text.Regular;
using Common.Geometry;

namespace WelveTia.Print.Drawing.Object.Load.Point
{
    public class PdfPointLoadToolTip
    {
        private readonly IPdfBuilder             pdfBuilder;
        private readonly IUnitOfWork             unitOfWork;
        private readonly PdfTextCoordinatePoint  pdfTextCoordinatePoint;
        /// <summary>
        /// Replaced on every tooltip call rather than appended to. Nothing from an earlier tooltip
        /// carries over.
        /// </summary>
        protected IRegularTextBuilder            ForceTip;

        public PdfPointLoadToolTip(IPdfBuilder            pdfBuilder,
                                   IUnitOfWork            unitOfWork,
                                   PdfTextCoordinatePoint pdfTextCoordinatePoint)
        {
            this.pdfBuilder            = pdfBuilder;
            this.unitOfWork            = unitOfWork;
            this.pdfTextCoordinatePoint = pdfTextCoordinatePoint;
        }

        public string ForceToolTip(Point2D force, Point2D point)
        {
            // Only forces check the print setting. MomentToolTip always builds its text.
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() is false)
            {
                return null;
            }

            AddPointToToolTip(point);

            CreatePointForce(force);

            return ForceTip.GetText();
        }
        public string MomentToolTip(double momentLoad, Point2D point)
        {
            AddPointToToolTip(point);

            ForceTip.AppendMath("M").AppendEqual().Append(Math.Abs(momentLoad)).Append(" kNm");

            return ForceTip.GetText();
        }

        private void AddPointToToolTip(Point2D point)
        {    
            // Starts a fresh text each time, so the previous tooltip is discarded.
            ForceTip = pdfBuilder.Add.Text("").AppendMath("P");
            ForceTip = pdfTextCoordinatePoint.Create(point, ForceTip).AppendLine();
        }     
        private void CreatePointForce(Point2D force)
        {
            // When the force passes IsOneDirection against Point2D.XNegative, it is shown as one
            // magnitude. Otherwise both components are shown as absolute values, so (-3, 4)
            // becomes (3, 4) kN.
            if (force.IsOneDirection(point: Point2D.XNegative))
            {
                ForceTip.AppendMath("Q").AppendEqual().Append(force.GetLength()).Append(" kN");
            }
            else
            {
                var abs = force.DeepCopy().Abs();
                ForceTip.AppendMath("Q").AppendEqual().AppendPointInParentheses(abs.X, abs.Y, "kN");
            }
        }
    }
}
