/*
 * Builds reaction tables for bars lying in the current plane and for bars crossing it, and writes
 * them into a PDF through a shared builder. Create runs the on-plane pass first and the
 * intersecting pass second; each pass gathers results, adds a chapter heading and then a table, or
 * adds nothing when it has no rows. Reaction values are rotated into the plane's axes and filtered
 * against the output rounding, and positions are made relative to the plane's bounding-box corner.
 * Rows are grouped by storey and then by bar, with merged cells for both. The print format picks
 * the page handling, the table placement and an extra arrow column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Language.Architecture;
using Common.Language.Default;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table;
using FluentPDF.Table.Interface;
using FluentPDF.Table.Cell;
using FluentPDF.Table.Column;
using FluentPDF.Table.HorizontalLine;
using FluentPDF.Table.Layer;
using FluentPDF.Text.FontAwesome;
using FluentPDF.Text.Regular;
using FluentPDF.Text.Style;
using iText.Layout.Element;

namespace WelveTia.Print.Tables.Bars
{
    public class PdfBarReactionTables
    {
        /// <summary>
        /// The printing strings supply the section headings; the other two supply the Storey and
        /// Name header captions.
        /// </summary>
        private readonly Domain.Language.Printing.PrintingLanguage printingLanguage = new PrintingLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ArchitectureLanguage architectureLanguage =  new ArchitectureLanguage();
        
        private readonly IUnitOfWork unitOfWork;
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Scratch values written by IsForceLoadOnPlane and read straight after it by the result
        /// collectors, so a collector must call it before building each PdfBarResult.
        /// </summary>
        private Point2D force;
        private double moment;
        /// <summary>
        /// Set by Create and used by every heading and table this instance adds, so it must be
        /// assigned before either pass runs.
        /// </summary>
        private string tableLayerName;

        public PdfBarReactionTables( IUnitOfWork unitOfWork, IBuildingSelector buildingSelector, IPdfBuilder pdfBuilder )
        {
            this.unitOfWork = unitOfWork;
            this.buildingSelector = buildingSelector;
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// The two passes run in this order, so the on-plane section always comes before the
        /// intersecting section in the document. A default empty layer name is passed on unchanged.
        /// </summary>
        public void Create( string layerName = "" )
        {
            tableLayerName = layerName;
            
            BarsOnPlane();
            IntersectingBars();
        }

        /// <summary>
        /// Adds the on-plane section: results, an optional A3 page for A4 output, a heading placed
        /// 10 units below the previous item, then the table.
        /// </summary>
        private void BarsOnPlane( )
        {
            List<PdfBarResult> barResults = GetBarsOnPlaneResults();

            // With no reaction above the rounding threshold, neither a page, a heading nor a table
            // is added.
            if ( !barResults.Any( ) )
            {
                return;
            }

            // A4 output starts this section on a fresh A3 portrait page with a canvas whose
            // drawing position is reset to the origin. Full-size output continues on the existing
            // canvas.
            if ( unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format )
            {
                pdfBuilder.Add.Page()
                          .NewPage( FluentPDF.Enum.PaperSize.A3 )
                          .IsPortrait()
                          .Add.Canvas()
                          .HereAt(0)
                          .AddShape()
                          .MoveTo(0, 0)
                          .Build();
            }
            
            pdfBuilder.ContinueCanvas()
                      .AddSection()
                      .SectionType( FluentPDF.Enum.SectionType.Chapter )
                      .InsertionPoint()
                      .RelativeToLast()
                      .Offset( 0, -10 )
                      .RectanglePosition( LocationRectangle.Center )
                      .Append( printingLanguage.BeamReactionsOnPlane.UppercaseFirst() )
                      .VerticalAlignment( VerticalAlignment.Middle )
                      .AddToLayer( tableLayerName )
                      .Build();

            CreateBarReactionTable(barResults);
        }

        /// <summary>
        /// Mirrors BarsOnPlane, with the intersecting-bars heading and the results from
        /// GetBarsIntersectingPlaneResults.
        /// </summary>
        private void IntersectingBars( )
        {
            List<PdfBarResult> intersectingBarResults = GetBarsIntersectingPlaneResults();

            if ( !intersectingBarResults.Any( ) )
            {
                return;
            }

            if ( unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.A4Format )
            {
                pdfBuilder.Add.Page()
                          .NewPage( FluentPDF.Enum.PaperSize.A3 )
                          .IsPortrait()
                          .Add.Canvas()
                          .HereAt(0)
                          .AddShape()
                          .MoveTo(0, 0)
                          .Build();
            }
            
            pdfBuilder.ContinueCanvas()
                      .AddSection()
                      .SectionType( FluentPDF.Enum.SectionType.Chapter )
                      .InsertionPoint()
                      .RelativeToLast()
                      .Offset( 0, -10 )
                      .RectanglePosition( LocationRectangle.Center )
                      .Append( printingLanguage.IntersectingBeamReactions.UppercaseFirst() )
                      .VerticalAlignment( VerticalAlignment.Middle )
                      .AddToLayer( tableLayerName )
                      .Build();
            
            CreateBarReactionTable(intersectingBarResults);
        }

        /// <summary>
        /// Collects one result per significant reaction along each in-plane bar, taking ordinary
        /// bars without anchorages first and then all fictitious bars. Each position is in plane
        /// coordinates measured from the bounding box's minimum corner.
        /// </summary>
        private List<PdfBarResult> GetBarsOnPlaneResults( )
        {
            List<PdfBarResult> barReactions2D = new List<PdfBarResult>();
            
            foreach ( var barElement in buildingSelector.Bars().GetBarsOnPlaneExcludingAnchorages() )
            {
                var elementStartPoint = barElement.Element.Placement;
                // The mark's local edge end is moved into global space with the element's rotation
                // and placement, so start and end share one frame.
                var elementEndPoint = barElement.Mark.Edge.GetEndPoint2D()
                                               .TransformLocalToGlobal(barElement.Element.Quaternion, barElement.Element.Placement);
                var vector = new Point3D( elementStartPoint, elementEndPoint );
                // The unit direction lets a reaction's Placement value, a distance from the bar
                // start, be turned into a point along the bar.
                var orientation = vector.ConvertToUnitVector();

                foreach ( var loadLevel in buildingSelector.GetReactions.GetBarOnPlaneReactions(barElement) )
                {
                    // Besides filtering, this call fills force and moment for the current
                    // reaction.
                    if ( !IsForceLoadOnPlane( loadLevel ) )
                    {
                        continue;
                    }

                    // Start plus direction scaled by the distance gives the global point, which is
                    // projected onto the plane and shifted by the bounding-box minimum. For
                    // example, start (2,0,0), direction (1,0,0) and distance 1.5 give (3.5,0,0).
                    // If the projection yields (3.5,0) and the minimum is (1,-2), the stored
                    // location is (2.5,2).
                    Point2D localPoint = elementStartPoint.DeepCopy()
                                                      .Add( orientation.DeepCopy()
                                                                       .Scale( loadLevel.Placement ) )
                                                      .TransformToPoint2D(
                                                          buildingSelector.Location.Get.Quaternion() )
                                                      .Subtract( buildingSelector.Location.Get
                                                                     .BoundingBox2DExcludingAnchorage()
                                                                     .MinimumPoint );

                    // force is copied because the shared field is replaced on the next
                    // IsForceLoadOnPlane call. The distance along the bar is kept with the result.
                    barReactions2D.Add(new PdfBarResult(barElement.Mark.Name, localPoint.DeepCopy(), force.DeepCopy(), moment,
                                                        barElement.Element, loadLevel.Placement ));
                }
            }
            
            // Fictitious bars go through the same steps as the ordinary bars above.
            foreach ( var barElement in buildingSelector.Bars().GetAllFictitiousBars() )
            {
                var elementStartPoint = barElement.Element.Placement;
                var elementEndPoint = barElement.Mark.Edge.GetEndPoint2D()
                                               .TransformLocalToGlobal(barElement.Element.Quaternion, barElement.Element.Placement);
                var vector = new Point3D( elementStartPoint, elementEndPoint );
                var orientation = vector.ConvertToUnitVector();

                foreach ( var loadLevel in buildingSelector.GetReactions.GetBarOnPlaneReactions(barElement) )
                {
                    if ( !IsForceLoadOnPlane( loadLevel ) )
                    {
                        continue;
                    }

                    Point2D localPoint = elementStartPoint.DeepCopy()
                                                      .Add( orientation.DeepCopy()
                                                                       .Scale( loadLevel.Placement ) )
                                                      .TransformToPoint2D(
                                                          buildingSelector.Location.Get.Quaternion() )
                                                      .Subtract( buildingSelector.Location.Get
                                                                     .BoundingBox2DExcludingAnchorage()
                                                                     .MinimumPoint );

                    barReactions2D.Add(new PdfBarResult(barElement.Mark.Name, localPoint.DeepCopy(), force.DeepCopy(), moment,
                                                        barElement.Element, loadLevel.Placement ));
                }
            }

            return barReactions2D;
        }

        /// <summary>
        /// Collects at most one reaction per bar that crosses the plane, first for ordinary bars
        /// and then for fictitious ones. The location is where the bar's axis meets the plane.
        /// </summary>
        private List<PdfBarResult> GetBarsIntersectingPlaneResults( )
        {
            List<PdfBarResult> barReactions2D = new List<PdfBarResult>();

            foreach ( IElementDefinition<IBarMark> barMark in buildingSelector.Bars().GetBarsIntersectingSetPlane() )
            {
                // A null reaction or one below the threshold skips the bar. When the reaction
                // passes, this call also sets force and moment for the result below.
                if ( !IsForceLoadOnPlane( buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction( barMark ) ) )
                {
                    continue;
                }

                // The axis runs from the element placement to the last edge point in global space.
                // The plane's crossing point on that segment is projected to 2D and offset by the
                // bounding-box minimum, as for on-plane bars.
                Point2D intersectingPoint = buildingSelector.Location.Get.Plane()
                                            .GetIntersectingPointOnPlaneBetweenPoints(
                                                barMark.Element.Placement,
                                                barMark.Mark.Edge.Points.Last()
                                                    .TransformLocalToGlobal( barMark.Element.Quaternion,
                                                                             barMark.Element.Placement ) )
                                            .TransformToPoint2D( buildingSelector.Location.Get.Quaternion() )
                                            .Subtract(
                                                buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage()
                                                    .MinimumPoint );

                // These results have no position along the bar, so 0 is stored as the distance.
                barReactions2D.Add( new PdfBarResult( barMark.Mark.Name, intersectingPoint.DeepCopy(), force.DeepCopy(),
                                                      moment, barMark.Element, 0 ) );
                
            }
            
            foreach ( IElementDefinition<IFictitiousBarMark> barMark in buildingSelector.Bars().GetFictitiousBarsIntersectingSetPlane() )
            {
                if ( !IsForceLoadOnPlane( buildingSelector.GetReactions.GetBarIntersectingOnPlaneReaction( barMark ) ) )
                {
                    continue;
                }

                Point2D intersectingPoint = buildingSelector.Location.Get.Plane()
                                            .GetIntersectingPointOnPlaneBetweenPoints(
                                                barMark.Element.Placement,
                                                barMark.Mark.Edge.Points.Last()
                                                    .TransformLocalToGlobal( barMark.Element.Quaternion,
                                                                             barMark.Element.Placement ) )
                                            .TransformToPoint2D( buildingSelector.Location.Get.Quaternion() )
                                            .Subtract(
                                                buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage()
                                                    .MinimumPoint );

                barReactions2D.Add( new PdfBarResult( barMark.Mark.Name, intersectingPoint.DeepCopy(), force.DeepCopy(),
                                                      moment, barMark.Element, 0 ) );
                
            }

            return barReactions2D;
        }

        /// <summary>
        /// Rotates the reaction by the inverse of the location rotation, so its X and Y become
        /// in-plane force components and its Z moment turns within the plane. A null reaction, or a
        /// null rotated result, returns false and leaves the previous force and moment in place.
        /// </summary>
        private bool IsForceLoadOnPlane(ILineResult reaction )
        {
            var landscapeQuaternion = buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse();
            var localLoad = reaction?.Rotate( landscapeQuaternion );

            if ( localLoad == null )
            {
                return false;
            }
            
            // Only the in-plane force components and the moment about the plane normal are kept.
            // Other components are dropped.
            force = new Point2D( localLoad.Force.X, localLoad.Force.Y );
            moment = localLoad.Moment.Z;

            // The reaction counts when the larger of the force magnitude and the absolute moment
            // exceeds 10^-d, where d is the decimal rounding. With d = 2 the limit is 0.01: a
            // force of (0.003, 0.004), whose length is 0.005, with zero moment is rejected because
            // it would print as zero.
            return Math.Max( Math.Abs( force.GetLength() ), Math.Abs( moment ) ) > Math.Pow( 10, -pdfBuilder.Settings.Decimal.GetDecimalRounding( ) );
        }

        /// <summary>
        /// Writes one table: the header, then a block per storey with a merged storey cell, then a
        /// merged name cell per bar and one row per reaction. The table is closed according to the
        /// print format.
        /// </summary>
        private void CreateBarReactionTable(IList<PdfBarResult> barReactions2D )
        {
            // The list is sorted by element height, then by bar name. Rows from one element share
            // both keys, and the per-bar grouping below relies on those rows being adjacent.
            barReactions2D = barReactions2D.OrderBy( x => x.GetElement().Placement.Z )
                                           .ThenBy( x => x.GetBarName() )
                                           .ToList();

			ITableBuilder tableBuilder = TableHeaderBuilder( );

			// Storeys appear in repository order. Results whose storey matches no storey in the
			// repository are never printed.
			foreach ( IStorey storey in unitOfWork.StoreyRepository.GetAll( ) )
			{
				List<PdfBarResult> storeyBarReactions2D =
					barReactions2D.Where( x => x.GetElement( ).Storey == storey.Guid ).ToList( );

				if ( !storeyBarReactions2D.Any( ) )
				{
                    continue;
				}

                // The storey cell must span every row in the block, including the separator rows
                // between bar groups.
                int storeyRowSpan = CountStoreyRowSpan( storeyBarReactions2D );

				// The separator before each storey block runs across every column, starting at the
				// storey column.
				tableBuilder = tableBuilder.AddLineBetween( )
										   .StartIndex( 0 )
										   .ToLastColumn( 0 )
										   .AddCell( storey.Name )
										   .MaxWidth( 40 )
										   .RowSpan( storeyRowSpan )
										   .VerticalAlignment( VerticalAlignment.Top )
										   .TextAlignment( HorizontalAlignment.Center )
										   .Build( );

				// Tracks the previous row so that a name cell is emitted only when the element
				// changes.
				PdfBarResult barReactionPrevious = null;

				foreach ( PdfBarResult barReaction in storeyBarReactions2D )
				{
					if ( barReactionPrevious == null ||
						 barReactionPrevious.GetElement( ).Guid != barReaction.GetElement( ).Guid )
					{

                        // From the second bar in a storey onward, a separator is drawn before the
                        // new group, with a column end different from the storey separator. There
                        // are distinct bars minus one of these, which CountStoreyRowSpan adds to
                        // the storey span.
                        if ( barReactionPrevious != null )
						{
							tableBuilder.AddLineBetween( )
										.StartIndex( 0 )
										.ToLastColumn( -1 );
						}

						// The name cell spans all of this element's rows in the storey, so
						// following rows of the same bar start at the x column.
						int rowSpan = storeyBarReactions2D.Count( pdfBarResult =>
							pdfBarResult.GetElement( ).Guid == barReaction.GetElement( ).Guid );
						
						tableBuilder = tableBuilder.AddCell( barReaction.GetBarName( ) )
												   .MaxWidth( 18 )
												   .RowSpan( rowSpan )
												   .Build( );
					}

					// Coordinates are written as stored, already relative to the plane's
					// bounding-box corner.
					tableBuilder = tableBuilder.AddCell( barReaction.GetLocation( ).X )
											   .Build( )
											   .AddCell( barReaction.GetLocation( ).Y )
											   .Build( );

					// Each component gets a direction arrow plus its absolute value when it
					// exceeds the same 10^-d threshold as the filter. Otherwise one 0 cell spans
					// both columns. This can happen for a single component even when the reaction
					// as a whole passed.
					if ( Math.Abs( barReaction.GetForce( ).X ) >
						 Math.Pow( 10, -pdfBuilder.Settings.Decimal.GetDecimalRounding( ) ) )
					{
						tableBuilder = tableBuilder.AddCell( HorizontalLoadArrow( barReaction.GetForce( ).X ) )
												   .Build( )
												   .AddCell( Math.Abs( barReaction.GetForce( ).X ) )
												   .Build( );
					}
					else
					{
						// Spanning two columns keeps the row's cell count equal to the header's
						// paired Qx, Qy and M columns.
						tableBuilder = tableBuilder.AddCell( 0 )
												   .ColumnSpan( 2 )
												   .Build( );
					}

					if ( Math.Abs( barReaction.GetForce( ).Y ) >
						 Math.Pow( 10, -pdfBuilder.Settings.Decimal.GetDecimalRounding( ) ) )
					{
						tableBuilder = tableBuilder.AddCell( VerticalLoadArrow( barReaction.GetForce( ).Y ) )
												   .Build( )
												   .AddCell( Math.Abs( barReaction.GetForce( ).Y ) )
												   .Build( );
					}
					else
					{
						tableBuilder = tableBuilder.AddCell( 0 )
												   .ColumnSpan( 2 )
												   .Build( );
					}

					if ( Math.Abs( barReaction.GetMoment( ) ) >
						 Math.Pow( 10, -pdfBuilder.Settings.Decimal.GetDecimalRounding( ) ) )
					{
						tableBuilder = tableBuilder.AddCell( MomentArrow( barReaction.GetMoment( ) ) )
												   .Build( )
												   .AddCell( Math.Abs( barReaction.GetMoment( ) ) )
												   .Build( );
					}
					else
					{
						tableBuilder = tableBuilder.AddCell( 0 )
												   .ColumnSpan( 2 )
												   .Build( );
					}

					// Only full-size output has the extra last column. There it holds a red icon
					// linked by an arrow to the reaction location scaled by 10.
					if ( unitOfWork.PrintSettingsRepository.GetPrintFormat( ) == PrintFormat.FullSizeFormat )
					{
						tableBuilder.AddCell( pdfBuilder.Add.Images( )
														.FontAwesomeRegular( )
														.ArrowAltCircleRightRegular( )
														.Color( Color.Red )
														.Build( ) )
									.Action.AddArrow( )
									.ArrowTo( barReaction.GetLocation( ).X * 10, barReaction.GetLocation( ).Y * 10 )
									.ArrowLineStartLocation( LocationRectangle.RightMiddle )
									.Color( Color.Red )
									.Build( )
									.Build( );
					}

					barReactionPrevious = barReaction;
				}
			}

			// Full-size output builds the table on the canvas. A4 output places it into the page
			// flow at the current position. Any other format throws, as in TableHeaderBuilder.
			switch ( unitOfWork.PrintSettingsRepository.GetPrintFormat( ) )
			{
				case PrintFormat.FullSizeFormat:
					tableBuilder.AddBottomLine( )
								.Build( );
					break;
				case PrintFormat.A4Format:
					tableBuilder.AddBottomLine()
								.AddToDocumentHere();
					break;
				default:
					throw new ArgumentOutOfRangeException( );
			}
		}

		/// <summary>
		/// Creates the table at a position that depends on the format, defines its columns and
		/// writes the header row. The returned builder is ready for data rows.
		/// </summary>
		private ITableBuilder TableHeaderBuilder( )
		{
			IColumnBuilder columnBuilder;
            
            switch ( unitOfWork.PrintSettingsRepository.GetPrintFormat() )
            {
                case PrintFormat.FullSizeFormat:
	                // On full-size output the table sits on the canvas, 4 units below the last
	                // item, in the report layer.
	                columnBuilder = pdfBuilder.ContinueCanvas( )
		                                      .AddTable( )
		                                      .InsertionPoint( )
		                                      .RelativeToLast()
		                                      .Offset(0, -4)
		                                      .RectanglePosition( LocationRectangle.Center )
		                                      .AddToLayer( tableLayerName );
	                break;
                case PrintFormat.A4Format:
	                // For A4, the canvas size is read before the canvas is built. The page cursor
	                // then moves down by that height plus 4, so the flowing table starts below the
	                // canvas content.
	                PdfPoint pdfPoint = pdfBuilder.ContinueCanvas()
	                                              .GetCurrentCanvasSize( true );
	                
	                pdfBuilder.ContinueCanvas()
	                          .Build();
	                
	                pdfBuilder.Set.CursorPositionPage(0, pdfBuilder.Get.YCursorPositionPage() - pdfPoint.Y - 4);

	                columnBuilder = pdfBuilder.Add.Table()
	                                          .AddToLayer(tableLayerName);
	                break;
                default:
	                throw new ArgumentOutOfRangeException();
            }

            // Column widths must match the header cells and data rows: storey 40, then 18-wide
            // columns for name, x and y, then an 8-wide arrow column and a 20-wide value column
            // for each of Qx, Qy and M.
            columnBuilder.AddColumn()
                         .Width( 40 )
                         .AddColumn()
                         .Width( 18 )
                         .Duplicate( 3 )
                         .AddColumn()
                         .Width( 8 )
                         .AddColumn()
                         .Width( 20 )
                         .AddColumn()
                         .Width( 8 )
                         .AddColumn()
                         .Width( 20 )
                         .AddColumn()
                         .Width( 8 )
                         .AddColumn()
                         .Width( 20 );

            // Column for the full-size arrow icons. No header cell is written for it.
            if ( unitOfWork.PrintSettingsRepository.GetPrintFormat() == PrintFormat.FullSizeFormat )
            {
                columnBuilder.AddColumn()
                             .Width( 10 );
            }

            // The Q and M captions span two columns each, over the arrow and value pair. The mid
            // line divides the header from the data.
            return columnBuilder.Build()
                                .AddTopLine()
                                .AddCell(pdfBuilder.Add.Text(this.architectureLanguage.Storey.UppercaseFirst()).TextStyle.Size(FontSize.Scriptsize).Return().Build())
                                .TextAlignment( HorizontalAlignment.Center )
                                .Build()
                                .AddCell(pdfBuilder.Add.Text( this.defaultLanguage.Name.UppercaseFirst()).TextStyle.Size(FontSize.Scriptsize).Return().Build())
                                .Build()
                                .AddCell( pdfBuilder.Add.Text( )
                                                    .AppendMath( "x" )
                                                    .Append( ", m" ).Build() )
                                .Build()
                                .AddCell(pdfBuilder.Add.Text( )
                                                   .AppendMath( "y" )
                                                   .Append( ", m" ).Build() )
                                .Build()
                                .AddCell( pdfBuilder.Add.Text()
                                                    .AppendMath( "Q" )
                                                    .AppendSubScript( "x" )
                                                    .Append( ", kN" ).Build())
                                .ColumnSpan( 2 )
                                .Build( )
                                .AddCell( pdfBuilder.Add.Text( )
                                                    .AppendMath( "Q" )
                                                    .AppendSubScript( "y" )
                                                    .Append( ", kN" ).Build() )
                                .ColumnSpan(2)
                                .Build()
                                .AddCell( pdfBuilder.Add.Text()
                                                    .AppendMath("M")
                                                    .Append( ", kNm" ).Build())
                                .ColumnSpan(2)
                                .Build( )
                                .HorizontalAlignment( HorizontalAlignment.Center )
                                .AddMidLine( )
                                .HeaderComplete();
        }

        /// <summary>
        /// Gives the storey cell's row span as rows plus distinct bars minus one, which counts the
        /// separators added between bar groups. For example, bar A with two reactions and bar B
        /// with one give 3 + 2 - 1 = 4.
        /// </summary>
        private int CountStoreyRowSpan( IList<PdfBarResult> barReactions2D )
        {
            return barReactions2D.Count( ) +
                   barReactions2D.Distinct( pdfBarResult => pdfBarResult.GetElement( ).Guid ).Count( ) - 1;
        }

        /// <summary>
        /// A positive value gets a right arrow, and zero or negative gets a left arrow. The table
        /// calls this only when the magnitude exceeds the threshold, and it prints the absolute
        /// value beside the arrow.
        /// </summary>
        private IBlockElement HorizontalLoadArrow( double forceXDirectionValue )
        {
            return ( 0 < forceXDirectionValue
                         ? this.pdfBuilder.Add.Images( ).FontAwesomeSolid( ).LongArrowAltRight( )
                         : this.pdfBuilder.Add.Images( ).FontAwesomeSolid( ).LongArrowAltLeft( ) ).Build( ).Build( );
        }

        /// <summary>
        /// A positive value gets an up arrow, and zero or negative a down arrow, paired with the
        /// absolute value in the next cell.
        /// </summary>
        private IBlockElement VerticalLoadArrow( double forceYDirectionValue )
        {
            return ( 0 < forceYDirectionValue
                         ? this.pdfBuilder.Add.Images( ).FontAwesomeSolid( ).LongArrowAltUp( )
                         : this.pdfBuilder.Add.Images( ).FontAwesomeSolid( ).LongArrowAltDown( ) ).Build( ).Build( );
        }

        /// <summary>
        /// A positive moment gets a counterclockwise rotation icon, and zero or negative a
        /// clockwise one. The icon is sized to the header text.
        /// </summary>
        private IBlockElement MomentArrow( double momentValue )
        {
            return ( 0 < momentValue
                         ? this.pdfBuilder.Add.Images( ).ModernUI( ).TransformRotateCounterclockwise( )
                         : this.pdfBuilder.Add.Images( ).ModernUI( ).TransformRotateClockwise( ) )
                                 .Size( FontSize.Scriptsize )
                                 .Build( )
                                 .Build( );
        }
    }
}
