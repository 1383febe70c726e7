/*
 * Builds the tooltip text for a line load (distributed force or shear) in the PDF drawing, or
 * returns null when tooltips are switched off in the print settings. Each public overload fills
 * the shared per-call fields (points, start and end values, resultant, flags, comment lines) and
 * then calls GetToolTip. GetToolTip picks the constant or variable layout, and both layouts first
 * call CreateLoadPoints, which creates a fresh ForceTip before anything else is appended to it.
 * Because one instance reuses these fields, every overload must reset all of them before building.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfLineLoadToolTip
    {
        private readonly FluentPDF.File.IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly Common.Language.Geometry.GeometryLanguage geometryLanguage = new Common.Language.Geometry.GeometryLanguage();
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();

        private bool isShearForce;
        /// <summary>
        /// Created anew by CreateLoadPoints on every tooltip, so text never carries over from an
        /// earlier call; every other helper appends to it and assumes it already exists.
        /// </summary>
        protected IRegularTextBuilder ForceTip;
        protected bool AbsoluteCompression;
        private Point2D startPoint;
        private Point2D endPoint;
        private double startValue;
        private double endValue;
        private double resultant;
        /// <summary>
        /// Lines of the comment argument split on "\n"; odd indexes hold subscripts and the
        /// following even indexes hold values for MultipleLoadSourcesToolTip.
        /// </summary>
        private string[] comment;

        public PdfLineLoadToolTip(FluentPDF.File.IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public string ToolTip(ILineLoad3D lineLoad)
        {

            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false) { return null; }

            // The flags and comment are reset here because the fields keep their values from an
            // earlier call on the same instance; this overload prints signed values and no extra
            // source lines.
            isShearForce = false;
            AbsoluteCompression = false;
            comment = null;

            startPoint = lineLoad.GetStartPoint().DeepCopy();
            endPoint = lineLoad.GetEndPoint().DeepCopy();
            startValue = lineLoad.StartValue;
            endValue = lineLoad.EndValue;

            // Puts the points in left-to-right order, or bottom-to-top when they are vertical, and
            // swaps the values with them so each value stays at its own end.
            if (IsPointOrderWrong())
            {
                startPoint = lineLoad.GetEndPoint();
                endPoint = lineLoad.GetStartPoint();
                startValue = lineLoad.EndValue;
                endValue = lineLoad.StartValue;
            }

            resultant = lineLoad.GetResultant();

            return GetToolTip();
        }

        public string ToolTipShear(ILineLoad3D lineLoad)
        {

            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false)
            {
                return null;
            }

            // Same as ToolTip(ILineLoad3D) except that the resultant is labelled V_Res and a
            // constant load is labelled v instead of q.
            isShearForce = true;
            AbsoluteCompression = false;
            comment = null;

            startPoint = lineLoad.GetStartPoint().DeepCopy();
            endPoint = lineLoad.GetEndPoint().DeepCopy();
            startValue = lineLoad.StartValue;
            endValue = lineLoad.EndValue;

            if (IsPointOrderWrong())
            {
                startPoint = lineLoad.GetEndPoint();
                endPoint = lineLoad.GetStartPoint();
                startValue = lineLoad.EndValue;
                endValue = lineLoad.StartValue;
            }

            resultant = lineLoad.GetResultant();

            return GetToolTip();
        }

        public string ToolTip(ILineSegment2DLoad2D inputLineSegment2DLoad, bool inputsShearForce, bool absoluteCompression = true,
            string comment = "")
        {

            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false)
            {
                return null;
            }

            isShearForce = inputsShearForce;
            AbsoluteCompression = absoluteCompression;
            // The default "" splits into one empty entry, which is fewer than the four entries
            // MultipleLoadSourcesToolTip needs, so no source lines are added.
            this.comment = comment.Split(new[] {"\n"}, StringSplitOptions.None);

            // Points are shifted so they are measured from the minimum corner of the building's 2D
            // bounding box without anchorage; this overload does not reorder them.
            startPoint = inputLineSegment2DLoad.Location.GetStartPoint().DeepCopy()
                .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            endPoint = inputLineSegment2DLoad.Location.GetEndPoint().DeepCopy()
                .Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);


            startValue = inputLineSegment2DLoad.LoadSegment.GetStartValue();
            endValue = inputLineSegment2DLoad.LoadSegment.GetEndValue();

            // With absoluteCompression the resultant and the printed q values are unsigned;
            // otherwise they keep their sign.
            resultant = absoluteCompression ? inputLineSegment2DLoad.LoadSegment.GetResultantAbsolute() : inputLineSegment2DLoad.LoadSegment.GetResultant();


            return GetToolTip();
        }

        /// <summary>
        /// Uses a 0.001 tolerance. Example: start (2,0), end (1,0) gives true. Start (1,5), end
        /// (1.0005,2) has X values within tolerance and a lower end Y, so it also gives true.
        /// </summary>
        private bool IsPointOrderWrong()
        {
            if (endPoint.X < (startPoint.X - Math.Pow(10, -3))) return true;
            if (Math.Abs(startPoint.X - endPoint.X) < Math.Pow(10, -3)
                && endPoint.Y < (startPoint.Y - Math.Pow(10, -3))) return true;

            return false;
        }

        private string GetToolTip()
        {
            // Values that differ by less than 1e-6 count as constant, and only startValue is
            // printed.
            if (Math.Abs(startValue - endValue) < Math.Pow(10, -6))
            {
                ConstantLoadToolTip();
            }
            else
            {
                VariableLoadToolTip();
            }

            // Runs after the resultant has been appended, so any source lines come last.
            MultipleLoadSourcesToolTip();

            return ForceTip.GetText();
        }

        private void CreateLoadPoints()
        {
            ForceTip = pdfBuilder.Add.Text(geometryLanguage.Geometry.UppercaseFirst() ?? "")
                .AppendLine();
            ForceTip
                .AppendMath("P").AppendMathSubscript("1").AppendEqual().AppendPointInParentheses(startPoint.X, startPoint.Y, " m").AppendLine()
                .AppendMath("P").AppendMathSubscript("2").AppendEqual().AppendPointInParentheses(endPoint.X, endPoint.Y, "m").AppendLine()
                .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(new Point2D(startPoint, endPoint).GetLength()).AppendLine(" m");
        }

        private void CreateResultant()
        {
            if (isShearForce)
            {
                ForceTip.AppendMath("V").AppendMathSubscript("Res");
            }
            else
            {
                ForceTip.AppendMath("Q");
            }

            ForceTip.AppendEqual()
                .Append(resultant).Append(" kN");
        }

        private void VariableLoadToolTip()
        {
            CreateLoadPoints();

            ForceTip.AppendLine(mechanicsLanguage.Load.UppercaseFirst())
                .AppendMath("q").AppendMathSubscript("1").AppendEqual().Append(AbsoluteCompression ? Math.Abs(startValue) : startValue).Append(" kN/m")
                .AppendLine()
                .AppendMath("q").AppendMathSubscript("2").AppendEqual().Append(AbsoluteCompression ? Math.Abs(endValue) : endValue).AppendLine(" kN/m");

            CreateResultant();
        }

        private void ConstantLoadToolTip()
        {
            CreateLoadPoints();

            ForceTip.AppendLine(mechanicsLanguage.Load.UppercaseFirst())
                .AppendMath(isShearForce ? "v" : "q").AppendEqual().Append(AbsoluteCompression ? Math.Abs(startValue) : startValue).AppendLine(" kN/m");

            CreateResultant();
        }

        private void MultipleLoadSourcesToolTip()
        {
            // Needs at least four entries. Example: "x\nA\n3\nB\n4" gives V_A = 3 kN and V_B = 4
            // kN; entry 0 is never printed, and with exactly four entries only the pair at indexes
            // 1 and 2 is used.
            if (comment.IsNullOrEmpty() || comment.Length <= 3) return;
            for (var i = 1; i + 1 < comment.Length; i += 2)
            {
                ForceTip.AppendLine()
                    .AppendMath("V")
                    .AppendMathSubscript(comment[i])
                    .AppendEqual()
                    .Append(comment[i+1] + " kN");
            }
        }
    }
}
