/*
 * Draws one elevation plane of a building onto the PDF canvas, choosing the content from a
 * ShowObjects set. CreatePlane continues the builder's current canvas and adds a hidden,
 * non-printing header layer. It then prepares the elevation layers and z-indices for the active
 * load combination and calls each drawing helper in a fixed order. Load and result helpers run
 * only while a load combination is active. Most helpers check their ShowObjects flag and return
 * early when it is off. The Canvas and visibleObjectsInPrint fields are set by CreatePlane and
 * read by the private helpers, so those helpers depend on CreatePlane having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.FluentAPI;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Object;
using PREFAB.Print.EdgeConnections;
using WelveTia.Print.Drawing.Object;
using WelveTia.Print.Enums;

namespace WelveTia.Print.Drawing.Elevation
{
	public class PdfCanvasElevation
	{
		private readonly IPdfBuilder pdfBuilder;
		private readonly IBuildingSelector buildingSelector;
		private readonly ElevationLayers elevationLayers;
		private readonly PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults;
		private readonly PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults;
		private readonly PdfCanvasShells pdfCanvasShells;
		private readonly PREFAB.Print.Drawing.Object.PdfCanvasBars pdfCanvasBars;
		private readonly PREFAB.Print.Drawing.Object.PdfCanvasEdgeConnections pdfCanvasEdgeConnections;
		private readonly PREFAB.Print.Drawing.Object.PdfCanvasGridLines pdfCanvasGridLines;
		private readonly PdfCanvasStoreyLabel pdfCanvasStoreyLabel;
		
		private readonly PREFAB.Print.Drawing.Object.PdfCanvasDimensionLines pdfCanvasDimensionLines;
		private readonly PdfCanvasPointLoads pdfCanvasPointLoads;
		private readonly PdfCanvasLineLoads pdfCanvasLineLoads;
		private readonly PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage;
		private readonly PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces;
		private readonly PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem;
		private readonly PdfPointConnectionResults pdfPointConnectionResults;
		private readonly PdfCanvasDimensionResults pdfCanvasDimensionResults;
		private readonly PdfCanvasGeometry pdfCanvasGeometry;
		private readonly EdgeConnectionService edgeConnectionService;

		private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
		/// <summary>
		/// Replaced on every CreatePlane call and stays null until the first one.
		/// </summary>
		private ShowObjects visibleObjectsInPrint;
		
		/// <summary>
		/// Covers and Bars replace this with the facade returned by their drawing helpers, so later
		/// steps use that returned facade.
		/// </summary>
		protected ICanvasBuilderFacade Canvas;
		private readonly PREFAB.Print.Drawing.Elevation.ElevationLayeringService elevationLayeringService;

		public PdfCanvasElevation(IPdfBuilder pdfBuilder,
			IBuildingSelector buildingSelector,
			ElevationLayers elevationLayers,
			PdfCanvasIntersectingBarResults pdfCanvasIntersectingBarResults,
			PdfCanvasBarOnPlaneResults pdfCanvasBarOnPlaneResults,
			PdfCanvasShells pdfCanvasShells,
			PREFAB.Print.Drawing.Object.PdfCanvasBars pdfCanvasBars,
			PREFAB.Print.Drawing.Object.PdfCanvasEdgeConnections pdfCanvasEdgeConnections,
			PREFAB.Print.Drawing.Object.PdfCanvasGridLines pdfCanvasGridLines,
			PdfCanvasStoreyLabel pdfCanvasStoreyLabel,
			
			PREFAB.Print.Drawing.Object.PdfCanvasDimensionLines pdfCanvasDimensionLines,
			PdfCanvasPointLoads pdfCanvasPointLoads,
			PdfCanvasDimensionResults pdfCanvasDimensionResults,
			PdfCanvasLineLoads pdfCanvasLineLoads,
			PdfCanvasRebarAnchorage pdfCanvasRebarAnchorage,
			PdfCanvasRebarAnchorageForces pdfCanvasRebarAnchorageForces,
			PdfCanvasCoordinateSystem pdfCanvasCoordinateSystem,
			PdfPointConnectionResults pdfPointConnectionResults,
			PREFAB.Print.Drawing.Elevation.ElevationLayeringService elevationLayeringService,
			PdfCanvasGeometry pdfCanvasGeometry,
			EdgeConnectionService edgeConnectionService)
		{
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
			this.elevationLayers = elevationLayers;
			this.pdfCanvasIntersectingBarResults = pdfCanvasIntersectingBarResults;
			this.pdfCanvasBarOnPlaneResults = pdfCanvasBarOnPlaneResults;
			this.pdfCanvasShells = pdfCanvasShells;
			this.pdfCanvasBars = pdfCanvasBars;
			this.pdfCanvasEdgeConnections = pdfCanvasEdgeConnections;
			this.pdfCanvasGridLines = pdfCanvasGridLines;
			this.pdfCanvasStoreyLabel = pdfCanvasStoreyLabel;
			
			
			this.pdfCanvasDimensionLines = pdfCanvasDimensionLines;
			this.pdfCanvasPointLoads = pdfCanvasPointLoads;
			this.pdfCanvasDimensionResults = pdfCanvasDimensionResults;
			this.pdfCanvasLineLoads = pdfCanvasLineLoads;
			this.pdfCanvasRebarAnchorage = pdfCanvasRebarAnchorage;
			this.pdfCanvasRebarAnchorageForces = pdfCanvasRebarAnchorageForces;
			this.pdfCanvasCoordinateSystem = pdfCanvasCoordinateSystem;
			this.pdfPointConnectionResults = pdfPointConnectionResults;
			this.elevationLayeringService = elevationLayeringService;
			this.pdfCanvasGeometry = pdfCanvasGeometry;
			this.edgeConnectionService = edgeConnectionService;
		}

		/// <summary>
		/// Adds a new canvas through the builder with HereAt(0) and returns it without touching the
		/// Canvas field.
		/// </summary>
		public ICanvasBuilderFacade CreateStoreyCanvas()
		{
			return pdfBuilder.Add.Canvas().HereAt(0);
		}
		public ICanvasBuilderFacade CreatePlane(ShowObjects showObjects)
		{
			Canvas = pdfBuilder.ContinueCanvas();
			visibleObjectsInPrint = showObjects;

			// The header layer is named but hidden from the layer list and excluded from printing.
			Canvas.Layer.Name("LayerNameHeader").HideInLayers().DoNotPrintLayer().Build();

			// The layers are built for just the currently active load combination, wrapped in a
			// one-item list.
			elevationLayers.Create(showObjects, new List<Guid>{ buildingSelector.Loads.Get.LoadCombination().Guid});
			// This calculation provides the z-indices that ShellElementNames and Covers read, so
			// it must come before them.
			elevationLayeringService.Calculate();

			DimensionLines();
			Shells();
			Covers();
			Bars();
			RebarAnchorage();
			GridLines();
			Storeys();
			ShellElementNames();
			EdgeConnections();
			
			// Load, reaction and result helpers are skipped when no load combination is active.
			if (buildingSelector.Loads.Get.LoadCombination() != null)
			{
				PointLoads();
				LineLoads();
				DimensionResults();
				RebarAnchorageForces();

				BarResults();
				PointConnectionResults();
			}

			CoordinateSystem();
			
			// Scaling runs last, after every drawing call above.
			Canvas.Scaling().ScaleAddedExceptFontSize(10);
			// Point and line load sizes on the shared builder settings go back to their defaults
			// once the plane is finished.
			pdfBuilder.Settings.Sizes.SetPointLoadDefaultSize().SetLineLoadDefaultSize();
			return Canvas;
		}

		private void PointConnectionResults()
		{
			if (!visibleObjectsInPrint.PointConnectionResults)
			{
				return;
			}
			// Draws results for the single active load combination.
			pdfPointConnectionResults.SingleLoadCombination();
		}
		private void CoordinateSystem()
		{
			if (!visibleObjectsInPrint.CoordinateSystem)
			{
				return;
			}
			pdfCanvasCoordinateSystem.Create();
		}

		private void RebarAnchorageForces()
		{
			if (!visibleObjectsInPrint.RebarAnchorageForcesIsDrawn)
			{
				return;
			}
			pdfCanvasRebarAnchorageForces.CreateRebarAnchorages();
		}
		
		private void Shells()
		{
			if (!visibleObjectsInPrint.ShellsIsDrawn)
			{
				return;
			}
			pdfCanvasShells.Create();
		}
		private void ShellElementNames()
		{
			if (!visibleObjectsInPrint.ElementNameIsShown)
			{
				return;
			}
			// Plates are labelled only when covers are drawn, and walls are always labelled. A
			// shell with no edge starting at local x = 0 gets no label.
			foreach (var element in buildingSelector.Shells().SelectAll())
			{
				if (element.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Plate && !visibleObjectsInPrint.CoversIsDrawn)
				{
					continue;
				}
				var placement = element.Element.GetPlacement2D();

				// An edge counts as "left" when its start point X is within 1e-6 of zero. The
				// tolerance absorbs floating-point noise.
				var leftEdgeList = element.Mark.Geometry.OuterGeometry.Edges.Where(x => Math.Abs(x.GetStartPoint2D().X) < Math.Pow(10,-6)).ToList();

				if (!leftEdgeList.Any())
				{
					continue;
				}

				// The label sits at the lowest start Y of those left edges, offset by the
				// placement. For example, placement (5, 2) with left edges starting at y 0 and y 3
				// puts the text at (5, 2).
				var y = leftEdgeList.Min(x => x.GetStartPoint2D().Y);
				
				// Every type other than Wall is labelled with the plates text.
				var type = element.Mark.Type == Domain.DataTransferObject.Enums.ElementType.Wall ? elementTypesLanguage.Walls : elementTypesLanguage.Plates;
				var typeName = "Tags" + type;
				// Each label joins a membership named "Tags" plus the type, built from the shared
				// "Tags" layer and the per-type layer.
				Canvas.Layer.AddLayerMembership().Name(typeName).AllOn().AddLayer("Tags").AddLayer(type).Build();
				Canvas.AddText().InsertionPoint(placement.X, y + placement.Y).Append(element.Element.Name).AddToLayer(typeName).TextStyle.Size(8).Return().SetZIndex(elevationLayeringService.ShellElementNamesZIndex).Build();
			}
		}

		private void Covers()
		{
			if (!visibleObjectsInPrint.CoversIsDrawn)
			{
				return;
			}

			// The z-index is set on the shared geometry drawer before any cover is drawn, so all
			// covers use it.
			pdfCanvasGeometry.ZIndex = elevationLayeringService.CoversZIndex;

			foreach (var cover in buildingSelector.Shells().GetCovers())
			{
				Canvas = pdfCanvasGeometry.DrawPlaneElements(Canvas, cover, Color.Cyan);
			}
		}
		private void Bars()
		{
			// This always runs. The three flags passed in decide what the bar helper actually
			// draws.
			Canvas = pdfCanvasBars.CreateBars(visibleObjectsInPrint.BarsOnPlaneIsDrawn, visibleObjectsInPrint.BarsIntersectingPlaneIsDrawn, visibleObjectsInPrint.ElementNameIsShown);
		}
		private void RebarAnchorage()
		{
			if (!visibleObjectsInPrint.RebarAnchorageIsDrawn)
			{
				return;
			}
			pdfCanvasRebarAnchorage.CreateRebarAnchorages(visibleObjectsInPrint.ElementNameIsShown);
		}
		private void PointLoads()
		{
			// Point loads are also skipped when the active combination has none.
			if (!visibleObjectsInPrint.PointLoadIsDrawn || !buildingSelector.Loads.Get.PointLoads().Any())
			{
				return;
			}
			// Clear runs before Create on the same injected instance, which every CreatePlane call
			// shares.
			pdfCanvasPointLoads.Clear().Create();
		}
		private void LineLoads()
		{
			if (!visibleObjectsInPrint.LineLoadIsDrawn)
			{
				return;
			}
			pdfCanvasLineLoads.Clear().Create();
		}

		private void GridLines()
		{
			if (!visibleObjectsInPrint.GridLinesIsDrawn)
			{
				return;
			}

			pdfCanvasGridLines.DrawGridLines();
		}
		private void Storeys()
		{
			if (!visibleObjectsInPrint.StoreysIsDrawn)
			{
				return;
			}

			pdfCanvasStoreyLabel.DrawStoreysOnPlane();
		}

		private void DimensionLines()
		{
			if (!visibleObjectsInPrint.DimensionLinesIsDrawn)
			{
				return;
			}

			pdfCanvasDimensionLines.Create();
		}

		private void DimensionResults()
		{
			// Dimension results need both a non-empty guid and ReactionIsDrawn. The Loads preset
			// sets the guid but not the flag, so it draws none.
			if (visibleObjectsInPrint.DrawDimensionResultsLoadCombinationGuid == Guid.Empty || !visibleObjectsInPrint.ReactionIsDrawn)
			{
				return;
			}
			pdfCanvasDimensionResults.SingleLoadCombination();
		}

		private void EdgeConnections()
		{
			// This step does not consult ShowObjects and depends only on whether any shell has
			// edge connections.
			if (!edgeConnectionService.AreThereEdgeConnections(buildingSelector.Shells().GetAll()))
			{
				return;
			}

			var shells = buildingSelector.Shells().GetAll();
			// All shells and the profiled plates are drawn in two separate calls.
			pdfCanvasEdgeConnections.DrawEdgeConnections(shells);

			var profiledPlates = buildingSelector.Shells().GetProfiledPlates();
			pdfCanvasEdgeConnections.DrawEdgeConnections(profiledPlates);
		}
		private void BarResults()
		{
		}
	}
}
