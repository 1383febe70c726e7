/*
 * Draws the axial force and shear of rebar anchorages onto the current PDF canvas, either for the
 * load combination already selected (CreateRebarAnchorages) or for each combination from
 * GetAllCalculatedToPrint in turn (AllLoadCombinations). Only anchorages on the selected location
 * plane whose start and end connected elements differ are drawn. For each one, the normal force is
 * read from the bar results and drawn through PdfCanvasPointLoad at its intersection with each
 * connected shell, and a red shear line load follows. The combination's guid string prefixes every
 * layer name, so each combination gets its own layers. After Clear that prefix is empty, so the
 * layers carry only their base names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Common;
using Common.InversionOfControl.FluentAPI;
using Domain.Language.Printing;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.Bar.Anchorage;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using Math = System.Math;
using WelveTia.Print.Drawing.Object.Load.Point;
using PREFAB.Print.Drawing.Elevation;

namespace WelveTia.Print.Drawing.Object {
	public class PdfCanvasRebarAnchorageForces : IClear<PdfCanvasRebarAnchorageForces> {
		private readonly IPdfBuilder pdfBuilder;
		private readonly IBuildingSelector buildingSelector;
		private readonly ILoadCombinationService loadCombinationService;
		private readonly IUnitOfWork unitOfWork;
		private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
		/// <summary>
		/// Supplies the Anchorage text used as the prefix of both base layer names below.
		/// </summary>
		private readonly PrintingLanguage printingLanguage = new PrintingLanguage();
		private readonly string layerName;
		private readonly string shearLayerName;
		private readonly ElevationLayeringService elevationLayeringService;
		/// <summary>
		/// Assigned in AddAllRebarAnchorageForces; CreateForce, Shear and the tag layer methods
		/// write layers through it, so they only run after that assignment.
		/// </summary>
		private FluentPDF.Canvas.ICanvasBuilderFacade canvas;
		/// <summary>
		/// Guid.Empty after Clear; when it is Empty, the tag layer methods skip the per-combination
		/// membership layers.
		/// </summary>
		private Guid loadCombinationGuid;
		/// <summary>
		/// Prefix for every layer name; an empty string after Clear, so single-combination output
		/// uses only the base names.
		/// </summary>
		private string loadCombinationGuidString;

		public PdfCanvasRebarAnchorageForces(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService, IUnitOfWork unitOfWork, PdfCanvasPointLoad pdfCanvasPointLoad, ElevationLayeringService elevationLayeringService) {
			this.pdfBuilder = pdfBuilder;
			this.buildingSelector = buildingSelector;
			this.loadCombinationService = loadCombinationService;
			this.unitOfWork = unitOfWork;
			this.pdfCanvasPointLoad = pdfCanvasPointLoad;
			this.elevationLayeringService = elevationLayeringService;
			layerName = printingLanguage.Anchorage + "Forces";
			shearLayerName = printingLanguage.Anchorage + "Shear";
		}

		public void CreateRebarAnchorages() {
			Clear();
			AddAllRebarAnchorageForces();
		}
		
		public void AllLoadCombinations() {
			Clear();
			foreach (ILoadCombination loadCombination in loadCombinationService.GetAllCalculatedToPrint()) {
				loadCombinationGuid = loadCombination.Guid;
				loadCombinationGuidString = loadCombinationGuid.ToString();
				// GetNormalForce and Shear read the combination from the selector, not from the
				// field, so it must be set before drawing.
				buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
				AddAllRebarAnchorageForces();
			}
		}

		/// <summary>
		/// Uses the selector's current combination. The threshold is 10^-d, where d is the decimal
		/// rounding setting: with d = 2 it is 0.01, so a force of 0.004 counts as absent.
		/// </summary>
		public bool Any() {
			foreach (IAnchorage anchorage in GetRebars()) {
				if (Math.Abs(GetNormalForce(anchorage)) >= Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// An anchorage whose start and end connected guids are equal is excluded, including one
		/// where both are Guid.Empty.
		/// </summary>
		private List<IAnchorage> GetRebars() {
			return buildingSelector.Bars()
				.GetRebarAnchorage().Where(x => x.Truss.IsOnPlane(buildingSelector.Location.Get.Plane()) && x.StartConnectedElementGuid != x.EndConnectedElementGuid)
				.ToList();
		}

		private void AddAllRebarAnchorageForces() {
			canvas = pdfBuilder.ContinueCanvas();
			foreach (IAnchorage rebarAnchorage in GetRebars()) {
				AddForceConnectionPoint(rebarAnchorage);
			}
		}

		/// <summary>
		/// Returns 0 when the element has no results in the selected combination, or when line
		/// index 0 has no line results. Otherwise it returns X of the first line result's force; a
		/// negative value is treated as compression by the caller.
		/// </summary>
		private double GetNormalForce(IAnchorage anchorage) {
			if (!unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElement(buildingSelector.Loads.Get.LoadCombination().Guid, anchorage.Truss.Element.Guid).Any()) {
				return 0;
			}

			ILineResult currentLineResults = unitOfWork.BarResultRepository.GetAllResultWithinLoadCombinationElementAndLineIndex(buildingSelector.Loads.Get.LoadCombination().Guid, anchorage.Truss.Element.Guid, 0).LineResults.FirstOrDefault();
			if (currentLineResults == null) {
				return 0;
			}

			return currentLineResults.Force.X;
		}


		/// <summary>
		/// If both shells are found, a single force is drawn at the start shell with
		/// actionEqualReaction set, then shear once. If only one shell is found, the force is drawn
		/// at that shell, and if neither is found nothing is drawn, not even shear.
		/// </summary>
		private void AddForceConnectionPoint(IAnchorage bar) {
			var normalForce = GetNormalForce(bar);
			var startShell = buildingSelector.Shells().SelectAll().FirstOrDefault(x => x.Element.Guid == bar.StartConnectedElementGuid);
			var endShell = buildingSelector.Shells().SelectAll().FirstOrDefault(x => x.Element.Guid == bar.EndConnectedElementGuid);
			var isCompression = normalForce < 0;
			if (startShell != null && endShell != null) {
				CreateForce(bar, normalForce, startShell, isCompression, true);
				Shear(bar);
				return;
			} else if (startShell != null) {
				CreateForce(bar, normalForce, startShell, isCompression);
				Shear(bar);
			}

			if (endShell != null) {
				CreateForce(bar, normalForce, endShell, isCompression);
				Shear(bar);
			}
		}


		/// <summary>
		/// Returns without drawing when the force is below the rounding threshold or when no
		/// intersection point with the shell is found. The point is moved from the shell's local
		/// system to global coordinates using the shell's quaternion and placement. Its direction
		/// depends on whether the shell is the anchorage's start element.
		/// </summary>
		private void CreateForce(IAnchorage anchorage, double normalForce, Domain.Services.Element.IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark> shell, bool isCompression, bool actionEqualReaction = false) {
			if (Math.Abs(normalForce) < Math.Pow(10, -pdfBuilder.Settings.Decimal.GetDecimalRounding())) {
				return;
			}

			Point2D anchor = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(shell);
			if (anchor == null) {
				return;
			}

			var pointLoad = new Domain.Models.Dimension.Loads.PointLoad.PointLoad {
				LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
				Placement = anchor.TransformLocalToGlobal(shell.Element.Quaternion, shell.Element.Placement),
				Value = normalForce,
				Direction = anchorage.Direction(anchorage.StartConnectedElementGuid == shell.Element.Guid)
			};
			var structure = buildingSelector.Bars().GetRebarAnchorageReference(anchorage);
			// The compression flag is passed as the complementary pair (!isCompression,
			// isCompression). The layers are registered only when Create reports that something
			// was drawn.
			if (!pdfCanvasPointLoad.Create(pointLoad, structure, loadCombinationGuidString + layerName, loadCombinationGuidString + layerName + "Tags", !isCompression, isCompression, actionEqualReaction, "", "MultiLeaderReactions")) {
				return;
			}

			canvas.Layer.Name(layerName).HideInLayers().Build();
			AddTagLayer();
		}

		private void Shear(IAnchorage anchorage) {
			// With no combination selected there are no shear results to read.
			if (buildingSelector.Loads.Get.LoadCombination().Guid == Guid.Empty) {
				return;
			}

			// Start shear is used whenever a start element is connected; end shear is used only
			// when the start guid is Empty.
			var startOrEndShear = anchorage.StartConnectedElementGuid != Guid.Empty ? anchorage.GetShearStart(buildingSelector.Loads.Get.LoadCombination().Guid) : anchorage.GetShearEnd(buildingSelector.Loads.Get.LoadCombination().Guid);
			if (!startOrEndShear.AnyLoad(pdfBuilder.Settings.Decimal.GetDecimalRounding())) {
				return;
			}

			// Rotating by the inverse location quaternion brings the shear into the drawing's
			// plane.
			var lineLoad = startOrEndShear.DeepCopy().Rotate(buildingSelector.Location.Get.Quaternion().DeepCopy().Inverse());

			var vector = lineLoad.Get3DLineSegment();
			// Position for the tooltip, taken relative to the minimum corner of the bounding box
			// that excludes anchorages. It is computed before the direction flips below, which
			// leave the segment's center unchanged.
			var point = ((Point2D)vector.DeepCopy().GetCenter()).Subtract(buildingSelector.Location.Get.BoundingBox2DExcludingAnchorage().MinimumPoint);
			// The two flips can cancel: a negative start value on a two-way anchorage that is not
			// a reaction ends in its original direction.
			if (lineLoad.StartValue < 0) {
				vector.SwitchDirection();
			}
			if (anchorage.IsTwoWay() && !IsPdfReaction(anchorage)) {
				vector.SwitchDirection();
			}

			var tooltip = pdfBuilder.Add.Text("")
				.AppendMath("P").AppendEqual().AppendPointInParentheses(point.X, point.Y, " m")
				.AppendLine()
				.AppendMath("V").AppendEqual().Append(Math.Abs(lineLoad.GetResultant())).Append(" kN");
			pdfBuilder.ContinueCanvas()
				.AddStructure.Forces.ShearLineLoad()
				.StartPoint(vector.Point1.X, vector.Point1.Y).EndPoint(vector.Point2.X, vector.Point2.Y)
				.Color(Color.Red)
				.ActionEqualReaction(anchorage.IsTwoWay())
				.AddMultiLeader("MultiLeaderReactions")
				.Append(Math.Abs(lineLoad.GetResultant())).Append(" kN")
				.AddToLayer(loadCombinationGuidString + shearLayerName + "Tags")
				.Build().Action
				.ToolTip(tooltip.GetText())
				.AddToLayer(loadCombinationGuidString + shearLayerName)
				.SetZIndex(elevationLayeringService.RebarAnchorageZIndex)
				.Build();
			// The line load is already added above; only the layer registration is skipped for a
			// resultant below tolerance.
			if (Math.Abs(lineLoad.GetResultant()) < pdfBuilder.Settings.Decimal.GetTolerance()) {
				return;
			}
			canvas.Layer.Name(shearLayerName).HideInLayers().Build();
			AddShearTagLayer();
		}

		/// <summary>
		/// Compares the bar's up vector with the location's up vector. When they are within 1e-6 of
		/// perpendicular, it compares with the left vector instead. A negative product means a
		/// reaction: bar up (0,0,-1) against location up (0,0,1) gives -1, so the result is true.
		/// </summary>
		public bool IsPdfReaction(IAnchorage anchorage) {
			Point3D barUp = anchorage.Truss.Element.Quaternion.GetUpVector();
			Quaternion locationQuaternion = buildingSelector.Location.Get.Quaternion();
			double dot = locationQuaternion.GetUpVector().DotProduct(barUp);
			if (Math.Abs(dot) < Math.Pow(10, -6)) {
				dot = locationQuaternion.GetLeftVector().DotProduct(barUp);
			}
			if (dot < 0) return true;
			return false;
		}

		private void AddTagLayer() {
			// The Tags membership groups the base layer with "ForceValues". When a combination is
			// set, a second membership ties the base layer to the combination's guid layer, and
			// that guid layer is also added to the Tags membership.
			var addLayerBuilder = canvas.Layer.AddLayerMembership().Name(loadCombinationGuidString + layerName + "Tags").AllOn().AddLayer(layerName).AddLayer("ForceValues");
			if (loadCombinationGuid != Guid.Empty) {
				pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(loadCombinationGuidString + layerName)
				.AllOn().AddLayer(layerName).AddLayer(loadCombinationGuidString).Build();
				addLayerBuilder.AddLayer(loadCombinationGuidString);
			}
			addLayerBuilder.Build();
		}

		private void AddShearTagLayer() {
			// Same membership structure as AddTagLayer, built on the shear layer names.
			var addLayerBuilder = canvas.Layer.AddLayerMembership().Name(loadCombinationGuidString + shearLayerName + "Tags").AllOn().AddLayer(shearLayerName).AddLayer("ForceValues");
			if (loadCombinationGuid != Guid.Empty) {
				pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name(loadCombinationGuidString + shearLayerName)
				.AllOn().AddLayer(shearLayerName).AddLayer(loadCombinationGuidString).Build();
				addLayerBuilder.AddLayer(loadCombinationGuidString);
			}
			addLayerBuilder.Build();
		}

		/// <summary>
		/// Returns this so a call can be chained.
		/// </summary>
		public PdfCanvasRebarAnchorageForces Clear() {
			loadCombinationGuid = Guid.Empty;
			loadCombinationGuidString = "";
			return this;
		}
	}
}
