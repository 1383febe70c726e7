/*
 * Builds the PDF table of forces at rebar anchorages (truss connections) for the currently
 * selected load combination, grouped by storey. Create first works out, for each anchorage, the
 * greater of its tension and compression forces and a shear value, and drops anchorages whose
 * forces round to zero. It then writes the section title and the column header, and adds one or
 * two rows per anchorage through CreateRebarAnchorageRow and its cell helpers. The fields table,
 * direction and isOneDirection are shared state: they are set before each row and read by every
 * helper that adds cells. The order of the cells must match the columns built in
 * TableHeaderBuilder.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Interfaces.Forces;
using Common.Language.Mechanics;
using Common.Language.Architecture;
using Domain.DataTransferObject.Enums;
using Domain.Interfaces;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Info;
using FluentPDF.Table;
using FluentPDF.Table.Interface;
using FluentPDF.Table.Column;
using FluentPDF.Text.Regular;
using iText.Layout.Element;

namespace WelveTia.Print.Tables.Anchorage.PointLoads
{
   public class PdfAnchorageTable
   {
      private readonly IUnitOfWork unitOfWork;
      private readonly IBuildingSelector buildingSelector;
      private readonly IPdfBuilder pdfBuilder;
      private readonly ITrussForce trussForce;
      /// <summary>
      /// Created by TableHeaderBuilder inside Create. Every row helper appends cells to it in
      /// column order, so it must exist before any of them runs.
      /// </summary>
      private ITableBuilder table;
      /// <summary>
      /// In-plane direction of the anchorage for the current row, reversed for compression.
      /// RowSpanStorey and CreateRebarAnchorageRow overwrite it, so it only holds meaning for the
      /// row being built.
      /// </summary>
      private Point2D direction;
      /// <summary>
      /// True when the current row fits on one table row. False means the anchorage cells span two
      /// rows, with horizontal components added before vertical ones.
      /// </summary>
      private bool isOneDirection;

      private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage ();
      private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage ();
      private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage ();
      /// <summary>
      /// Read once here. It decides whether the check column, the TRd column and their cells are
      /// emitted, so the header and the rows stay consistent for the life of this instance.
      /// </summary>
      private readonly bool printCalculationChecks;

      public PdfAnchorageTable (IUnitOfWork unitOfWork,
                                IBuildingSelector buildingSelector,
                                IPdfBuilder pdfBuilder,
                                ITrussForce trussForce)
      {
         this.unitOfWork = unitOfWork;
         this.buildingSelector = buildingSelector;
         this.pdfBuilder = pdfBuilder;
         this.trussForce = trussForce;
         printCalculationChecks = unitOfWork.PrintSettingsRepository.GetPrintCalculationChecks ();
      }

      /// <summary>
      /// Steps run in this order: compute forces, filter, write the header, write rows per storey,
      /// then close the table according to the print format. When AnyRebarAnchorageWithForce finds
      /// nothing, the method returns before any heading or table is created.
      /// </summary>
      public void Create (string layerName = "")
      {
         PrintFormat printFormat = unitOfWork.PrintSettingsRepository.GetPrintFormat ();

         Guid                      loadCombinationGuid  = buildingSelector.Loads.Get.LoadCombination ().Guid;
         List<Anchorage2D>         anchorage2DList = new List<Anchorage2D> ();
         // Anchorages come already sorted by position (Y, then X), so rows within a storey keep
         // that order.
         foreach (Anchorage2D anchorage2D in GetOrderedAnchorages2D ())
         {
            double tensionForce = trussForce.GetAbsoluteMaximumTensionForce (anchorage2D.Anchorage.Truss.Element.Guid, loadCombinationGuid);
            double compressionForce = trussForce.GetAbsoluteMaximumCompressionForce (anchorage2D.Anchorage.Truss.Element.Guid, loadCombinationGuid);
            // The larger of the two absolute maxima is reported. On a tie IsTension stays false,
            // so the anchorage is treated as compression.
            anchorage2D.AnchorageForce = Math.Max (compressionForce, tensionForce);
            anchorage2D.IsTension = compressionForce < tensionForce;
            
            // First throws InvalidOperationException if the truss has no result for the selected
            // load combination.
            IFEMResult loadCombinationResult = unitOfWork.BarResultRepository.GetAllResultOnElement (anchorage2D.Anchorage.Truss.Element.Guid)
                                                         .First (x => x.LoadCombinationGuid == buildingSelector.Loads.Get.LoadCombination ().Guid);
            Quaternion trussQuaternion = anchorage2D.Anchorage.Truss.Element.Quaternion;
            Point3D up = trussQuaternion.GetUpVector ();
            Point3D forward = trussQuaternion.GetForwardVector ();

            // Sums every ForceX value along the truss up vector and every ForceY value along its
            // forward vector, giving one resultant vector in global axes.
            Point3D resultantNormalForceLocal = new Point3D ();
            foreach (double upValue in loadCombinationResult.GetForceValues (ForceType.ForceX))
            {
               resultantNormalForceLocal.Add (up.DeepCopy ().Scale (upValue));
            }

            foreach (double forwardValue in loadCombinationResult.GetForceValues (ForceType.ForceY))
            {
               resultantNormalForceLocal.Add (forward.DeepCopy ().Scale (forwardValue));
            }

            // Projects the resultant onto the in-plane axis perpendicular to the truss (truss
            // direction crossed with the plane normal), which gives a signed shear.
            double shear = anchorage2D.Anchorage.Truss.GetBarLineSegment3D ().GetDirection ().CrossProduct (buildingSelector.Location.Get.Plane ().NormalVector3D).DotProduct (resultantNormalForceLocal);
            // For the end side the sign is reversed so that shear is measured consistently from
            // the connected shell.
            if (!anchorage2D.IsStartConnectionGuid)
            {
               shear *= -1;
            }
            anchorage2D.Shear = shear;
            // Keeps only anchorages whose largest absolute force is at least one unit of the last
            // printed decimal. For example, with 2 decimals the threshold is 0.01, so an anchorage
            // with force 0.004 and shear 0.003 is left out because it would print as zero.
            if (!(anchorage2D.AbsoluteMaximumForce () < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding ())))
            {
               anchorage2DList.Add (anchorage2D);
            }
         }

         if (!AnyRebarAnchorageWithForce ())
         {
            return;
         }

         TableHeader (layerName);
         table = TableHeaderBuilder (layerName);
         table.AddExcelExport ();
         foreach (IStorey storey in unitOfWork.StoreyRepository.GetAll ())
         {
            // Matches each anchorage to a storey by the storey of its truss. An anchorage whose
            // truss matches no storey in the repository gets no row.
            List<Anchorage2D> anchoragesOnStorey = anchorage2DList.Where (x => x.Anchorage.Truss.GetStorey ().Guid == storey.Guid).ToList ();
            if (anchoragesOnStorey.Any ())
            {
               table.AddLineBetween ().StartIndex (0).ToLastColumn (0);
               // The storey name cell spans every row of its anchorages. That total comes from
               // RowSpanStorey, which must agree with the row spans used in
               // CreateRebarAnchorageRow.
               table.AddLineBetween ().StartIndex (0).ToLastColumn (0)
                    .AddCell (storey.Name)
                    .MaxWidthToCellSize ()
                    .RowSpan (RowSpanStorey (anchoragesOnStorey))
                    .VerticalAlignment (VerticalAlignment.Bottom).Build ();
               foreach (Anchorage2D anchorage in anchoragesOnStorey)
               {
                  CreateRebarAnchorageRow (anchorage);
               }
            }
         }

         // FullSizeFormat only builds the table. A4Format also places it into the document flow at
         // the current position. Any other format throws.
         switch (printFormat)
         {
            case PrintFormat.FullSizeFormat:
               table.AddBottomLine ().Build ();
               break;
            case PrintFormat.A4Format:
               table.AddBottomLine ().AddToDocumentHere ();
               break;
            default:
               throw new ArgumentOutOfRangeException ();
         }
      }

      /// <summary>
      /// Counts table rows for one storey: 1 per one-direction anchorage and 2 otherwise. For
      /// example, two axis-aligned anchorages and one diagonal one give 1 + 1 + 2 = 4. As a side
      /// effect it leaves direction and isOneDirection set for the last anchorage, and each row
      /// then recomputes them.
      /// </summary>
      private int RowSpanStorey (List<Anchorage2D> anchoragesOnStorey)
      {
         int result = 0;
         foreach (Anchorage2D anchorage2D in anchoragesOnStorey)
         {
            IAnchorage anchorage = anchorage2D.Anchorage;
            direction = anchorage.Direction (anchorage.StartConnectedElementGuid == anchorage2D.Shell.Element.Guid)
                                 .TransformToPoint2D (anchorage2D.Shell.Element.Quaternion).Scale (anchorage2D.IsTension ? 1 : -1);
            isOneDirection = direction.IsOneDirection (2);
            result += isOneDirection ? 1 : 2;
         }

         return result;
      }

      /// <summary>
      /// Turns every rebar anchorage into at most one Anchorage2D. The start side is used when it
      /// yields an intersection point with a shell. Otherwise the end side is tried, and an
      /// anchorage with neither is skipped.
      /// </summary>
      private IEnumerable<Anchorage2D> GetOrderedAnchorages2D ()
      {
         List<Anchorage2D> anchorage2DList = new List<Anchorage2D> ();
         foreach (IAnchorage anchorage in 
            buildingSelector.Bars ().GetRebarAnchorage ())
         {
            Anchorage2D anchorage2DStart = new Anchorage2D (anchorage,true, buildingSelector);
            if (!Equals (anchorage2DStart.IntersectionsPoint2D, null))
            {
               anchorage2DList.Add (anchorage2DStart);
               continue;
            }
            
            Anchorage2D anchorage2DEnd = new Anchorage2D (anchorage, false, buildingSelector);
            if (!Equals (anchorage2DEnd.IntersectionsPoint2D, null))
            {
               anchorage2DList.Add (anchorage2DEnd);
            }
         }

         // Sorts by Y and then X, each rounded to 2 decimals so that points differing only by
         // numerical noise count as the same row or column.
         return anchorage2DList.OrderBy (x => x.IntersectionsPoint2D.Y.Round (2)).ThenBy (x => x.IntersectionsPoint2D.X.Round (2));
      }

      /// <summary>
      /// Checks the raw anchorages through AnyForce for the selected load combination. It does not
      /// look at the filtered list built in Create.
      /// </summary>
      private bool AnyRebarAnchorageWithForce ()
      {
         Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination ().Guid;
         return 
            buildingSelector.Bars ().GetRebarAnchorage ().Any (x => x.AnyForce (loadCombinationGuid));
      }

      private void TableHeader (string layerName)
      {
         // On A4, a new landscape A4 page is started when less than 50 units of height remain. An
         // empty canvas is then opened at the cursor so the section can be placed relative to it.
         if (unitOfWork.PrintSettingsRepository.GetPrintFormat () == PrintFormat.A4Format)
         {
            if (pdfBuilder.Get.GetRemainingEffectivePaperArea().Y < 50)
            {
               pdfBuilder.Add.Page ().NewPage(FluentPDF.Enum.PaperSize.A4).IsLandScape ();
            }

            pdfBuilder.Add.Canvas ().HereAt (0).AddShape ().MoveTo (0, 0).Build ();
         }

         // The heading is placed 10 units below the last item, has no section number or bookmark,
         // and goes onto the requested layer.
         pdfBuilder.ContinueCanvas ().AddSection ().SectionType (FluentPDF.Enum.SectionType.SubSection)
                   .InsertionPoint ().RelativeToLast ().Offset (0, -10).RectanglePosition (LocationRectangle.LeftTop)
                   .Append (mechanicsLanguage.TrussConnections.UppercaseFirst() ?? "").VerticalAlignment (VerticalAlignment.Middle)
                   .RemoveSectionNumberAndBookmark (true)
                   .AddToLayer (layerName).Build ();
      }

      /// <summary>
      /// Builds the columns and the header row. The set of columns depends on
      /// printCalculationChecks (check and TRd columns) and on the print format (a trailing arrow
      /// column only for FullSizeFormat).
      /// </summary>
      private ITableBuilder TableHeaderBuilder (string layerName)
      {
         IColumnBuilder columnBuilder;
         switch (unitOfWork.PrintSettingsRepository.GetPrintFormat ())
         {
            case PrintFormat.FullSizeFormat:
               // Full-size: the table is placed on the current canvas, 4 units below the last
               // item, anchored at its top left corner.
               columnBuilder = pdfBuilder.ContinueCanvas ()
                                         .AddTable ()
                                         .InsertionPoint ()
                                         .RelativeToLast ()
                                         .Offset (0, -4)
                                         .RectanglePosition (LocationRectangle.LeftTop).AddToLayer(layerName);
               break;
            case PrintFormat.A4Format:
               // A4: the open canvas is measured and built first, then the page cursor is moved
               // below it by its height plus 4, so the table starts under the heading.
               PdfPoint currentCanvasSize = pdfBuilder.ContinueCanvas ().GetCurrentCanvasSize (true);
               pdfBuilder.ContinueCanvas ().Build ();
               pdfBuilder.Set.CursorPositionPage (0, pdfBuilder.Get.YCursorPositionPage () - currentCanvasSize.Y - 4);
               columnBuilder = pdfBuilder.Add.Table ().AddToLayer (layerName);
               break;
            default:
               throw new ArgumentOutOfRangeException ();
         }

         columnBuilder.AddColumn ().Width (40).TextAlignment (HorizontalAlignment.Center);
         if (printCalculationChecks)
         {
            columnBuilder.AddColumn ().Width (10);
         }

         // The force columns alternate between narrow arrow columns (12) and value columns (20).
         // Each TEd and VEd header below spans one such pair.
         columnBuilder.AddColumn ().Width (50).TextAlignment (HorizontalAlignment.Center).AddColumn ().Width (20).Duplicate (2)
                      .AddColumn ().Width (12).AddColumn ().Width (20).AddColumn ().Width (12).AddColumn ().Width (20)
                      .Duplicate (printCalculationChecks ? 2 : 1);

         ITableBuilder table;
         if (unitOfWork.PrintSettingsRepository.GetPrintFormat () == PrintFormat.FullSizeFormat)
         {
            table = columnBuilder.AddColumn ().Width (10).Build ().AddTopLine ();
         }
         else
         {
            table = columnBuilder.Build ().AddTopLine ();
         }

         table.AddCell (architectureLanguage.Storey.UppercaseFirst ()).TextAlignment (HorizontalAlignment.Center).Build ();
         if (printCalculationChecks)
         {
            // Leaves the header cell above the check column empty.
            table.SkipCells (1);
         }

         // The Excel export gets plain-text headers in place of the math-formatted ones.
         table.AddCell (elementTypesLanguage.Element).TextAlignment (HorizontalAlignment.Center).Build ()
              .AddCell (pdfBuilder.Add.Text ().AppendMath ("x, m").Build ()).OverwriteValueInExcelExport ("x, kN").Build ()
              .AddCell (pdfBuilder.Add.Text ().AppendMath ("y, m").Build ()).OverwriteValueInExcelExport ("y, kN").Build ()
              .AddCell (pdfBuilder.Add.Text ().AppendMath ("T").AppendMathSubscript ("Ed").Append (", kN").Build ()).OverwriteValueInExcelExport ("TEd, kN")
              .ColumnSpan (2).Build ()
              .AddCell (pdfBuilder.Add.Text ().AppendMath ("V").AppendMathSubscript ("Ed").Append (", kN").Build ()).OverwriteValueInExcelExport ("VEd, kN")
              .ColumnSpan (2).Build ();
         if (printCalculationChecks)
         {
            table.AddCell (pdfBuilder.Add.Text ().AppendMath ("T").AppendMathSubscript ("Rd").Append (", kN").Build ()).OverwriteValueInExcelExport ("TRd, kN").Build ();
         }
         // HeaderComplete ends the header. Cells added after this are body rows.
         return table.HorizontalAlignment (HorizontalAlignment.Center).AddMidLine ().HeaderComplete ();
      }

      /// <summary>
      /// Cells must be added in column order: optional check, element, x, y, normal force, shear,
      /// optional TRd, and the arrow on full-size pages. The single-column cells span 1 or 2 rows
      /// depending on isOneDirection.
      /// </summary>
      private void CreateRebarAnchorageRow (Anchorage2D anchorage2D)
      {
         IAnchorage anchorage = anchorage2D.Anchorage;

         Point2D localIntersectionOnShell = anchorage2D.IntersectionsPoint2D;
         direction = anchorage.Direction (anchorage.StartConnectedElementGuid == anchorage2D.Shell.Element.Guid)
                              .TransformToPoint2D (anchorage2D.Shell.Element.Quaternion).Scale (anchorage2D.IsTension ? 1 : -1);
         isOneDirection = direction.IsOneDirection (2);
         if (printCalculationChecks)
         {
            ResistanceCheck (anchorage2D);
         }

         table.AddCell (anchorage.Truss.Element.Name).TextAlignment (HorizontalAlignment.Center).MaxWidthToCellSize ()
              .RowSpan (isOneDirection ? 1 : 2).VerticalAlignment (VerticalAlignment.Bottom).Build ();
         PointCells (localIntersectionOnShell.X);
         PointCells (localIntersectionOnShell.Y);

         Guid loadCombinationGuid           = buildingSelector.Loads.Get.LoadCombination ().Guid;
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();

         // Uses the shear at the start. If it has no load, the end shear is used with its
         // direction reversed, so both cases point the same way.
         ILineLoad3D shearForce = anchorage2D.Anchorage.GetShearStart (loadCombinationGuid);
         if (!shearForce.AnyLoad (3))
         {
            shearForce = anchorage2D.Anchorage.GetShearEnd (loadCombinationGuid);
            shearForce.Direction.Scale (-1);
         }

         // Splits the shear resultant into the building plane's left and up axes. These are the
         // horizontal and vertical table components.
         double shearForceHorizontalPlanePoint2D = shearForce.GetResultantVector ()
                                                             .DotProduct (buildingSelector.Location.Get.Quaternion ().GetLeftVector ());
         double shearForceVerticalPlanePoint2D = shearForce.GetResultantVector ()
                                                           .DotProduct (buildingSelector.Location.Get.Quaternion ().GetUpVector ());
         Point3D resultantNormalForceLocal = anchorage.Truss.GetBarLineSegment3D ()
                                                       .GetDirection ()
                                                       .CrossProduct (buildingSelector.Location.Get.Plane ()
                                                                                     .NormalVector3D);
         // One-way anchorages keep sign 1. For two-way ones, sign is the negated projection of the
         // in-plane normal onto the left axis, or onto the up axis when that projection is under
         // 0.1, reduced to ±1. For example, a left projection of 0.8 gives sign -1.
         double sign = 1;
         if (anchorage.IsTwoWay ())
         {
            sign = -resultantNormalForceLocal.DotProduct (buildingSelector.Location.Get.Quaternion ().GetLeftVector ());
            if (Math.Abs (sign) < 0.1)
            {
               sign = -resultantNormalForceLocal.DotProduct (buildingSelector.Location.Get.Quaternion ().GetUpVector ());
            }

            sign = sign < 0 ? -1 : 1;
         }

         // The normal force comes from the start when a start element is connected. Otherwise it
         // comes from the end, negated.
         Point3D normalForceGlobal = anchorage.StartConnectedElementGuid != Guid.Empty
            ? anchorage.GetNormalForceStart (loadCombinationGuid)
            : anchorage.GetNormalForceEnd (loadCombinationGuid).Scale (-1);
         double normalForceHorizontalPoint2D = normalForceGlobal.DotProduct (buildingSelector.Location.Get.Quaternion ().GetLeftVector ());
         double normalForceVerticalPoint2D = normalForceGlobal.DotProduct (buildingSelector.Location.Get.Quaternion ().GetUpVector ());

         double shearForceHorizontalPlanePoint2DWithSign = sign * shearForceHorizontalPlanePoint2D;
         double shearForceVerticalPlanePoint2DWithSign = sign * shearForceVerticalPlanePoint2D;

         // In one-direction rows exactly one normal-force pair is written: horizontal when its
         // component exceeds tolerance, otherwise vertical, which writes a zero cell if that is
         // also below tolerance.
         if (!isOneDirection || anchorageTolerance < Math.Abs (normalForceHorizontalPoint2D))
         {
            HorizontalForce (normalForceHorizontalPoint2D, anchorage2D);
         }
         else
         {
            VerticalForce (normalForceVerticalPoint2D, anchorage2D);
         }
         
         if (!isOneDirection || anchorageTolerance < Math.Abs (shearForceHorizontalPlanePoint2DWithSign))
         {
            HorizontalShear (shearForceHorizontalPlanePoint2DWithSign, anchorage);
         }

         // Two-direction rows always get the vertical normal force after the horizontal shear,
         // filling the second row.
         if (!isOneDirection)
         {
            VerticalForce (normalForceVerticalPoint2D, anchorage2D);
         }

         if (!isOneDirection || anchorageTolerance < Math.Abs (shearForceVerticalPlanePoint2DWithSign))
         {
            VerticalShear (shearForceVerticalPlanePoint2DWithSign, anchorage);
         }

         // When both shear components of a one-direction anchorage are within tolerance, a zero
         // cell spanning the two shear columns is added so the row keeps its width.
         if (isOneDirection && Math.Max (Math.Abs (shearForceVerticalPlanePoint2DWithSign),
                       Math.Abs (shearForceHorizontalPlanePoint2DWithSign)) < anchorageTolerance)
         {
            table.AddCell (0).TextAlignment (HorizontalAlignment.Right).ColumnSpan (2).Build ();
         }

         if (printCalculationChecks)
         {
            DesignValue (anchorage);
         }

         // The arrow column exists only in the full-size layout, so the arrow cell is only added
         // there.
         if (unitOfWork.PrintSettingsRepository.GetPrintFormat () == PrintFormat.FullSizeFormat)
         {
            Arrow (anchorage);
         }
      }

      /// <summary>
      /// Above tolerance, adds an arrow cell and an absolute-value cell, and exports the value to
      /// Excel with a minus sign for compression. For example, 3.5 kN in compression exports as
      /// -3.5. Below tolerance, it adds a zero cell spanning both columns, but only in
      /// two-direction rows.
      /// </summary>
      private void HorizontalForce (double horizontalForce, Anchorage2D anchorage)
      {
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();
         double value = Math.Abs (horizontalForce);
         if (anchorageTolerance < value)
         {
            Color color = anchorage.IsTension ? Color.Pink : Color.Blue;
            // Two-way anchorages get a fixed glyph chosen by tension and orientation. One-way
            // anchorages get a glyph chosen by the sign of the component, colored pink for tension
            // and blue for compression.
            IBlockElement load = anchorage.Anchorage.IsTwoWay ()
               ? NormalForceTwoWayLoadArrow (anchorage.IsTension, true)
               : NormalForceOneWayLoadArrow (new Point2D(+horizontalForce, 0)).TextStyle.Color (color).Return ().Build ().Build ();
            table.AddCell (load).TextAlignment (HorizontalAlignment.Right).Build ();
            
            StringBuilder excelOverwrite = new StringBuilder();
            if (!anchorage.IsTension)
            {
               excelOverwrite.Append("-");
            }
            excelOverwrite.Append((value));
            table.AddCell (value).TextAlignment (HorizontalAlignment.Right).OverwriteValueInExcelExport(excelOverwrite.ToString()).Build ();

            return;
         }

         if (!isOneDirection)
         {
            table.AddCell (0).TextAlignment (HorizontalAlignment.Right).ColumnSpan (2).Build ();
         }
      }

      /// <summary>
      /// Same as HorizontalForce for the vertical component, except that below tolerance the zero
      /// cell is always added. The one-direction branch in CreateRebarAnchorageRow relies on this
      /// so the normal-force columns are never left empty.
      /// </summary>
      private void VerticalForce (double verticalForce, Anchorage2D anchorage)
      {
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();
         double value = Math.Abs (verticalForce);
         if (anchorageTolerance < value)
         {
            Color color = anchorage.IsTension ? Color.Pink : Color.Blue;
            IBlockElement load = anchorage.Anchorage.IsTwoWay () 
               ? NormalForceTwoWayLoadArrow (anchorage.IsTension, false) 
               : NormalForceOneWayLoadArrow (new Point2D(0, +verticalForce)).TextStyle.Color (color).Return ().Build ().Build ();
            table.AddCell (load).TextAlignment (HorizontalAlignment.Right).Build ();

            StringBuilder excelOverwrite = new StringBuilder();
            if (!anchorage.IsTension)
            {
               excelOverwrite.Append("-");
            }
            excelOverwrite.Append((value));
            table.AddCell (value).TextAlignment (HorizontalAlignment.Right).OverwriteValueInExcelExport(excelOverwrite.ToString()).Build ();
            return;
         }

         table.AddCell (0).TextAlignment (HorizontalAlignment.Right).ColumnSpan (2).Build ();
      }

      /// <summary>
      /// Writes the horizontal shear as a cyan arrow plus its absolute value. Below tolerance, a
      /// zero cell is written only in two-direction rows; one-direction rows get their zero at the
      /// end of the row.
      /// </summary>
      private void HorizontalShear (double horizontalShearForce, IAnchorage anchorage)
      {
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();
         double value = Math.Abs (horizontalShearForce);

         if (anchorageTolerance < value)
         {
            // For two-way anchorages the glyph depends only on whether the signed shear is
            // positive.
            IBlockElement load = anchorage.IsTwoWay ()
               ? ShearForceTwoWayHorizontal (+horizontalShearForce > 0)
               : NormalForceOneWayLoadArrow (new Point2D(+horizontalShearForce, 0)).TextStyle.Color (Color.Cyan).Return ().Build ().Build ();
            table.AddCell (load).TextAlignment (HorizontalAlignment.Right).Build ();
            table.AddCell (value).TextAlignment (HorizontalAlignment.Right).Build ();

            return;
         }

         if (!isOneDirection)
         {
            table.AddCell (0).TextAlignment (HorizontalAlignment.Right).ColumnSpan (2).Build ();
         }
      }

      /// <summary>
      /// Vertical counterpart of HorizontalShear, with the same tolerance and zero-cell rules.
      /// </summary>
      private void VerticalShear (double verticalShearForce, IAnchorage anchorage)
      {
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();
         double value = Math.Abs (verticalShearForce);
         if (anchorageTolerance < value)
         {
            IBlockElement load = anchorage.IsTwoWay () 
               ? ShearForceTwoWayVertical (+verticalShearForce > 0) 
               : NormalForceOneWayLoadArrow (new Point2D(0, +verticalShearForce)).TextStyle.Color (Color.Cyan).Return ().Build ().Build ();
            table.AddCell (load).TextAlignment (HorizontalAlignment.Right).Build ();
            table.AddCell (value).TextAlignment (HorizontalAlignment.Right).Build ();
            return;
         }

         if (!isOneDirection)
         {
            table.AddCell (0).TextAlignment (HorizontalAlignment.Right).ColumnSpan (2).Build ();
         }
      }

      private void DesignValue(IAnchorage anchorage)
      {
         // Fills the TRd column with the design tension force for the selected load combination.
         table.AddCell (anchorage.GetDesignTensionForce (buildingSelector.Loads.Get.LoadCombination ().Guid)).Build ();
      }

      private void Arrow(IAnchorage anchorage)
      {
         // Rotates the shell intersection point into the building location frame with the inverse
         // location quaternion. The arrow then points to ten times its local X and Y.
         Point3D local = anchorage.GetShellIntersectionPoint()
                                  .Rotate(buildingSelector.Location.Get.Quaternion ().DeepCopy ().Inverse());
         table.AddCell (pdfBuilder.Add.Images ().FontAwesomeRegular ().ArrowAltCircleRightRegular ().Color (Color.Green).Build())
              .Action.AddArrow ().ArrowTo (local.X * 10, local.Y * 10)
              .ArrowLineStartLocation (LocationRectangle.Center).Color (Color.Green).Build().RowSpan(isOneDirection ? 1 :2)
              .TextAlignment(HorizontalAlignment.Right).Build ();
      }

      private void PointCells (double value)
      {
         table.AddCell (value).RowSpan (isOneDirection ? 1 : 2).TextAlignment (HorizontalAlignment.Right).Build ();
      }

      /// <summary>
      /// Utilization is |TEd| / TRd + |shear| / design shear. For example, force 12 with TRd 40
      /// gives 0.3, and shear 5 with design shear 25 gives 0.2, so the total is 0.5, under 1, and
      /// the cell shows the approved image. The tooltip spells out the same terms.
      /// </summary>
      private void ResistanceCheck (Anchorage2D anchorage2D)
      {
         Guid loadCombinationGuid        =buildingSelector.Loads.Get.LoadCombination ().Guid;
         var anchorage = anchorage2D.Anchorage;
         double designShearForce      = anchorage.GetDesignShearForce (loadCombinationGuid);
         double designTensionForce    = anchorage.GetDesignTensionForce (loadCombinationGuid);
         double shearForceTerm        = Math.Abs (anchorage2D.Shear) / designShearForce;
         // Guards a zero design shear: when both values are under 1e-6 the term becomes 0, and
         // when shear is present without capacity it becomes 1e6, which forces a failed check.
         if (Math.Abs (designShearForce) < Math.Pow (10, -6) && Math.Abs (anchorage2D.Shear) < Math.Pow (10, -6))
         {
            shearForceTerm = 0;
         }
         else if (Math.Pow (10, -6) < Math.Abs (anchorage2D.Shear) && Math.Abs (designShearForce) < Math.Pow (10, -6))
         {
            shearForceTerm = Math.Pow (10, 6);
         }
         
         double tension               = Math.Abs (anchorage2D.AnchorageForce) / designTensionForce;
         double result                = tension + shearForceTerm;
         var resultText = pdfBuilder.Add.Text ("")
                                    .AppendMath ("T").AppendMathSubscript ("Ed").Append (" / ")
                                    .AppendMath ("T").AppendMathSubscript ("Rd").AppendMath (" + ")
                                    .AppendMath ("V").AppendMathSubscript ("Ed").Append (" / ")
                                    .AppendMath ("(T").AppendMathSubscript ("Rd").AppendMath (" · ").AppendMath ("μ)").AppendEqual ()
                                    .Append (Math.Abs (anchorage2D.AnchorageForce)).Append (" / ").Append (designTensionForce).AppendMath (" + ")
                                    .Append (ShearToolTip(anchorage2D)).AppendEqual().Append (result);
         if (result < 1)
         {
            resultText.Append (" ¸ ");
         }
         else
         {
            resultText.Append (" > ");
         }

         resultText.Append (1d);
         // Values below 1 pass. Exactly 1 or more shows the error image.
         IInfoImageBuilder check = result < 1
            ? pdfBuilder.Add.Images ().InformationImageType (InfoType.Approved)
            : pdfBuilder.Add.Images ().InformationImageType (InfoType.Error);
         table.AddCell (check.Build ()).Action.ToolTip (resultText.GetText()).RowSpan (isOneDirection ? 1 : 2).TextAlignment (HorizontalAlignment.Right).Build();
      }

      /// <summary>
      /// Builds the tooltip text for the shear term as |shear| / (TRd · μ). It returns "0" when the
      /// friction coefficient is below 1e-6, because the term is shown as absent then.
      /// </summary>
      private string ShearToolTip (Anchorage2D anchorage2D)
      {
         IAnchorage anchorage = anchorage2D.Anchorage;
         double frictionCoefficient = anchorage.GetFrictionCoefficient ();
         if (frictionCoefficient < Math.Pow (10, -6))
         {
            return "0";
         }
         
         Guid loadCombinationGuid = buildingSelector.Loads.Get.LoadCombination ().Guid;
         double designTensionForce = anchorage.GetDesignTensionForce (loadCombinationGuid); 
            return pdfBuilder.Add.Text ("").Append (Math.Abs (anchorage2D.Shear)).Append (" / ").AppendMath ("(").Append (designTensionForce).AppendMath (" · ")
                         .Append (frictionCoefficient)
                         .AppendMath (")").GetText();
      }

      private string DesignToolTip (double designValue, double anchorageForce)
      {
         if (!unitOfWork.PrintSettingsRepository.GetPrintToolTipsTip())
         {
            return null;
         }
         return pdfBuilder.Add.Text ().Append (AnchorageForceToolTip (anchorageForce))
                          .Append (designValue < anchorageForce ? " > " : " < ").Append (designValue).GetText ();
      }

      private string AnchorageForceToolTip (double anchorageForce)
      {
         if (isOneDirection)
         {
            return pdfBuilder.Add.Text (Math.Abs (anchorageForce)).GetText ();
         }

         return pdfBuilder.Add.Text ().Append ("§(").Append (Math.Abs (anchorageForce * direction.X)).AppendSuperScript ("2").Append (" + ")
                          .Append (Math.Abs (anchorageForce * direction.Y)).AppendSuperScript ("2").Append (")").AppendEqual ().Append (Math.Abs (anchorageForce)).GetText ();
      }

      private IBlockElement LoadArrow (bool isTension)
      {
         if (Math.Abs (direction.X) < Math.Pow (10, -2))
         {
            return VerticalLoadArrow (isTension);
         }

         return HorizontalLoadArrow (isTension);
      }

      private IBlockElement HorizontalLoadArrow (bool isTension)
      {
         return direction.X > 0
            ? pdfBuilder.Add.Images ().FontAwesomeSolid ().LongArrowAltRight ().Color (ArrowColor (isTension)).Build ().Build ()
            : pdfBuilder.Add.Images ().FontAwesomeSolid ().LongArrowAltLeft ().Color (ArrowColor (isTension)).Build ().Build ();
      }

      private IBlockElement VerticalLoadArrow (bool isTension)
      {
         return direction.Y > 0
            ? pdfBuilder.Add.Images ().FontAwesomeSolid ().LongArrowAltUp ().Color (ArrowColor (isTension)).Build ().Build ()
            : pdfBuilder.Add.Images ().FontAwesomeSolid ().LongArrowAltDown ().Color (ArrowColor (isTension)).Build ().Build ();
      }

      private IBlockElement NormalForceTwoWayLoadArrow (bool isTension, bool isHorizontal)
      {
         if (isHorizontal)
         {
            if (isTension)
            {
               return pdfBuilder.Add.Text ("̑").TextStyle.Color (Color.Pink).Return ().Build ().Build ();
            }

            return pdfBuilder.Add.Text ("̐").TextStyle.Color (Color.Blue).Return ().Build ().Build ();
         }

         if (isTension)
         {
            return pdfBuilder.Add.Text ("̓").TextStyle.Color (Color.Pink).Return ().Build ().Build ();
         }

         return pdfBuilder.Add.Text ("̒").TextStyle.Color (Color.Blue).Return ().Build ().Build ();
      }

      /// <summary>
      /// Chooses the glyph by which axis direction exceeds tolerance: +X first, then -X, then +Y,
      /// with the last glyph as fallback for every other case, including forces below tolerance. It
      /// returns the builder so that callers can set the color.
      /// </summary>
      private IRegularTextBuilder NormalForceOneWayLoadArrow (Point2D force)
      {
         double anchorageTolerance = pdfBuilder.Settings.Decimal.GetTolerance ();
         if (anchorageTolerance < force.DotProduct (1, 0))
         {
            return pdfBuilder.Add.Text ("̇");
         }

         if (anchorageTolerance < force.DotProduct (-1, 0))
         {
            return pdfBuilder.Add.Text ("̆");
         }

         if (anchorageTolerance < force.DotProduct (0, 1))
         {
            return pdfBuilder.Add.Text ("̈");
         }

         return pdfBuilder.Add.Text ("̅");
      }

      /// <summary>
      /// Chooses between two cyan glyphs from the sign passed by HorizontalShear.
      /// </summary>
      private IBlockElement ShearForceTwoWayHorizontal (bool isBottomToRight)
      {
         string unicode = isBottomToRight ? "̀" : "̔";
         return pdfBuilder.Add.Text (unicode).TextStyle.Color (Color.Cyan).Return ().Build ().Build ();
      }

      /// <summary>
      /// Chooses between two cyan glyphs from the sign passed by VerticalShear.
      /// </summary>
      private IBlockElement ShearForceTwoWayVertical (bool isLeftUp)
      {
         string unicode = isLeftUp ? "̖" : "̕";
         return pdfBuilder.Add.Text (unicode).TextStyle.Color (Color.Cyan).Return ().Build ().Build ();
      }

      private Color ArrowColor(bool isTension)
      {
         if (!isTension)
         {
            return Color.Blue;
         }

         return Color.Pink;
      }

      /// <summary>
      /// Pairs one anchorage side with the shell it connects to, and holds its plan position and
      /// the forces Create computes for the table.
      /// </summary>
      private class Anchorage2D
      {
         private readonly IBuildingSelector storeyPlaneBuilding;
         /// <summary>
         /// AnchorageForce, Shear and IsTension are left unset by the constructor and are filled in
         /// by Create before filtering and printing.
         /// </summary>
         public double AnchorageForce;
         public double Shear;
         public bool IsTension;

         /// <summary>
         /// IntersectionsPoint2D stays null when the chosen side has no connected element, when no
         /// shell mark matches that element, or when no intersection is found.
         /// GetOrderedAnchorages2D uses the null to reject the side.
         /// </summary>
         public Anchorage2D (IAnchorage anchorage, bool isStartConnectionGuid, IBuildingSelector storeyPlaneBuilding)
         {
            Anchorage = anchorage;
            IsStartConnectionGuid = isStartConnectionGuid;
            this.storeyPlaneBuilding = storeyPlaneBuilding;
            Guid connectionGuid = isStartConnectionGuid ? anchorage.StartConnectedElementGuid : anchorage.EndConnectedElementGuid;
            if (connectionGuid == Guid.Empty)
            {
               return;
            }
            Shell = storeyPlaneBuilding.Shells ().GetPhysicalMarks ().FirstOrDefault (x => x.Element.Guid == connectionGuid);
            if (Equals (Shell,null))
            {
               return;
            }

            IntersectionsPoint2D = GetRebarIntersectionPointWithShell (anchorage, Shell);
         }

         public Point2D IntersectionsPoint2D { get; }
         public IAnchorage Anchorage { get; }
         public bool IsStartConnectionGuid { get; }
         public IElementDefinition<ISlabMark> Shell { get; }

         /// <summary>
         /// Used by Create's zero filter. The sign of either value does not matter.
         /// </summary>
         public double AbsoluteMaximumForce ()
         {
            return Math.Max (Math.Abs (AnchorageForce), Math.Abs (Shear));
         }

         /// <summary>
         /// The intersection in the shell's local frame is moved to global coordinates, projected
         /// into the building location's 2D frame, and shifted by the bounding box minimum, which
         /// excludes anchorages. For example, global plan point (5.2, 3.1) with box minimum (1.0,
         /// -0.5) becomes (4.2, 3.6).
         /// </summary>
         private Point2D GetRebarIntersectionPointWithShell (IAnchorage anchorage, IElementDefinition<ICoverMark> shell)
         {
            Point2D localIntersectionOnShell = anchorage.
                                                         FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem (shell);
            if (Equals (localIntersectionOnShell, null))
            {
               return null;
            }

            BoundingBox2D boundingBox2D = storeyPlaneBuilding.Location.Get.BoundingBox2DExcludingAnchorage ();
            return localIntersectionOnShell
                  .DeepCopy ()
                  .TransformLocalToGlobal (shell.Element.Quaternion, shell.Element.Placement)
                  .TransformToPoint2D (storeyPlaneBuilding.Location.Get.Quaternion ())
                  .Subtract (boundingBox2D.MinimumPoint);
         }
      }
   }
}
