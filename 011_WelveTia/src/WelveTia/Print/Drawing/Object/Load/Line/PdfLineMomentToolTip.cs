/*
 * Builds the tooltip text for a distributed line moment in the PDF drawing, or returns null when
 * tooltips are switched off in the print settings. ToolTip stores the selector and the segment in
 * fields, then picks the constant or variable layout. IsForceConstant decides this using the
 * decimal rounding from the PDF settings. Both layouts call CreateLoadPoints first, which creates
 * ForceTip, and then append the load lines and the resultant. Moment values and the resultant are
 * always printed as absolute values in kNm/m and kNm.
 */
using System;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using FluentPDF.Text.Regular;

namespace WelveTia.Print.Drawing.Object.Load.Line
{
    public class PdfLineMomentToolTip
    {
        private readonly FluentPDF.File.IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly Common.Language.Geometry.GeometryLanguage geometryLanguage = new Common.Language.Geometry.GeometryLanguage();
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
        /// <summary>
        /// Set from buildingSelector on each ToolTip call, and read by CreateLoadPoints for the
        /// bounding-box offset.
        /// </summary>
        private IBuildingSelector buildingSelection;
        /// <summary>
        /// The segment for the current call; every helper reads it, so it must be set before either
        /// layout runs.
        /// </summary>
        private ILineSegment2DLoad2D lineSegment2DLoad;

        protected IRegularTextBuilder ForceTip;
        public PdfLineMomentToolTip(FluentPDF.File.IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
        }

        public string ToolTip(ILineSegment2DLoad2D inputLineSegment2DLoad)
        {
            if (unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip() == false) { return null; }

            buildingSelection = buildingSelector;
            lineSegment2DLoad = inputLineSegment2DLoad;

            if (inputLineSegment2DLoad.LoadSegment.IsForceConstant(pdfBuilder.Settings.Decimal.GetDecimalRounding()))
            {
                ConstantLoadToolTip();
            }
            else
            {
                VariableLoadToolTip();
            }


            return ForceTip.GetText();
        }

        private void CreateLoadPoints()
        {
            // Points are measured from the minimum corner of the building's 2D bounding box
            // without anchorage and are not reordered. L_eff comes from the segment itself, not
            // from these shifted points.
            var startPoint = lineSegment2DLoad.Location.GetStartPoint().DeepCopy()
                .Subtract(buildingSelection.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
            var endPoint = lineSegment2DLoad.Location.GetEndPoint().DeepCopy()
                .Subtract(buildingSelection.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);

            ForceTip = pdfBuilder.Add.Text(geometryLanguage.Geometry.UppercaseFirst() ?? "")
                .AppendLine();
            ForceTip
                .AppendMath("P").AppendMathSubscript("1").AppendEqual().AppendPointInParentheses(startPoint.X, startPoint.Y, " m").AppendLine()
                .AppendMath("P").AppendMathSubscript("2").AppendEqual().AppendPointInParentheses(endPoint.X, endPoint.Y, "m").AppendLine()
                .AppendMath("L").AppendMathSubscript("eff").AppendEqual().Append(lineSegment2DLoad.GetLength()).AppendLine(" m");
        }

        private void CreateResultant()
        {
            // Uses the absolute resultant, so a negative moment load is still shown as positive.
            ForceTip.AppendMath("M")
                .AppendEqual()
                .Append(lineSegment2DLoad.LoadSegment.GetResultantAbsolute()).Append(" kNm");
        }

        private void VariableLoadToolTip()
        {
            CreateLoadPoints();

            ForceTip.AppendLine(mechanicsLanguage.Load.UppercaseFirst())
                .AppendMath("m").AppendMathSubscript("1").AppendEqual().Append(Math.Abs(lineSegment2DLoad.LoadSegment.GetStartValue())).Append(" kNm/m")
                .AppendLine()
                .AppendMath("m").AppendMathSubscript("2").AppendEqual().Append(Math.Abs(lineSegment2DLoad.LoadSegment.GetEndValue())).AppendLine(" kNm/m");

            CreateResultant();
        }

        private void ConstantLoadToolTip()
        {
            CreateLoadPoints();

            // A constant load shows only the start value, as a single m line.
            ForceTip.AppendLine(mechanicsLanguage.Load.UppercaseFirst())
                .AppendMath("m").AppendEqual().Append(Math.Abs(lineSegment2DLoad.LoadSegment.GetStartValue())).AppendLine(" kNm/m");

            CreateResultant();
        }
    }
}
