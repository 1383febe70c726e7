/*
 * Draws the maximum line results of shell marks onto a PDF canvas. For each edge that has an edge
 * connection, it draws a normal line load and its resultant, a shear resultant and line load, and
 * a moment resultant, with one drawing per extremum type. Create loops over load combination
 * types. For each type it registers layer memberships, then fetches each mark element's maximum
 * result over that type's combinations and walks the mark's edges. Before each Add call it stores
 * per-edge state in fields that those private methods read. Every layer name the Add methods build
 * follows the pattern that MembershipLayers registers.
 */
using Common.ExtensionMethods.Geometry;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Common.Language.Mechanics;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using PREFAB.Print.Drawing.Elevation;
using System;
using System.Collections.Generic;
using System.Linq;
using static Common.ExtensionMethods.ExtensionMethods;

namespace WelveTia.Print.Drawing.Elevation.Maximum.LineResults
{
	public class PdfCanvasMaximumElevationLineResults
	{
		private readonly ElementTypesLanguage _elementTypesLanguage = new ElementTypesLanguage();
		private readonly MechanicsLanguage _mechanicsLanguage = new MechanicsLanguage();
		private readonly IPdfBuilder _pdfBuilder;
		private readonly ILoadCombinationService _loadCombinationService;
		private readonly IBuildingSelector _buildingSelector;
		private readonly IUnitOfWork _unitOfWork;
		private readonly IElementService _elementService;
		/// <summary>
		/// Holds every value of ExtremumType. Each Add method and MembershipLayers loop over all of
		/// them, so a new enum member adds both drawings and layers.
		/// </summary>
		private readonly ExtremumType[] _extremumTypes = (ExtremumType[])Enum.GetValues(typeof(ExtremumType));

		/// <summary>
		/// These fields are shared state between Create and the Add methods. Create overwrites them
		/// for each edge or each load combination type and must set them before the Add methods
		/// read them.
		/// </summary>
		private Point2D _resultantLocation;
		private double _rotation;
		private IEdge _edge;
		private string _elementName;
		private string _loadCombinationTypeName;
		private bool _isClockWise;
		private readonly ElevationLayeringService _elevationLayeringService;

		public PdfCanvasMaximumElevationLineResults(IPdfBuilder pdfBuilder, ILoadCombinationService loadCombinationService, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork, IElementService elementService, ElevationLayeringService elevationLayeringService)
		{
			_pdfBuilder = pdfBuilder;
			_loadCombinationService = loadCombinationService;
			_buildingSelector = buildingSelector;
			_unitOfWork = unitOfWork;
			_elementService = elementService;
			_elevationLayeringService = elevationLayeringService;
		}

		public void Create()
		{
			// The shell marks are fetched once and reused for every load combination type.
			var coverElementDefinitions = _buildingSelector.Shells().GetFEMMarks().ToList();
			foreach (var type in _loadCombinationService.GetAllLoadCombinationTypesToPrint())
			{
				// This name prefixes every layer name, so it must be set before MembershipLayers
				// and the Add methods run.
				_loadCombinationTypeName = type.ToString();
				MembershipLayers();
				var loadCombinationGuids = _loadCombinationService.GetAllLoadCombinationsToPrintByType(type)
					.Select(x => x.Guid).ToList();
				foreach (var coverElementDefinition in coverElementDefinitions)
				{
					// Each result value carries the Guid of the load combination that produced it,
					// and the Add methods use it to look up the combination name for tooltips.
					IDimensionElementResultValueSelector maximumResult = _unitOfWork.DimensionResultRepository.GetMaximumResult(coverElementDefinition.Element.Guid,loadCombinationGuids);
					_elementName = coverElementDefinition.Element.Name;

					// The edges are in mark-local coordinates, and this placement is added to a
					// copy of each edge below.
					Point2D elementLocation = coverElementDefinition.Element.GetPlacement2D();
					var edges = coverElementDefinition.Mark.GetAllEdgesWithEdgeConnection().ToList();

					// ForceX results feed the shear drawings and ForceY results feed the normal
					// drawings. All three lists are indexed by the edge index i, so each needs at
					// least as many entries as edges.
					var resultantForces = maximumResult.GetResults(ForceType.ForceX);
					var lineDistributions = maximumResult.GetResults(ForceType.ForceY);
					var resultantMoment = maximumResult.GetResults(ForceType.MomentZ);

					// The winding of the first geometry's outer boundary decides which
					// perpendicular side is used for every edge of this mark.
					_isClockWise = coverElementDefinition.Mark.GetGeometries().First().OuterGeometry.Clockwise();

					for (var i = 0; i < edges.Count; i++)
					{
						// The edge is deep-copied before the placement is added, so the mark's own
						// edge is left in place.
						_edge = ((IGeometryObject<IEdge>)((ICloneable<IEdge>)edges[i]).DeepCopy()).Add(elementLocation);
						var lineSegment1 = _edge.GetLineSegment();
						// The resultant sits at the edge midpoint, pushed 0.05 times the chosen
						// perpendicular. For example, a midpoint of (1,0) with perpendicular (0,1)
						// gives (1,0.05).
						_resultantLocation =  _isClockWise
							? _edge.GetCenter().Add(_edge.GetDirectionPerpendicularClockwise().Scale(0.05)) 
							: _edge.GetCenter().Add(_edge.GetDirectionPerpendicularCounterClockwise().Scale(0.05)) ;

						// This is the rotation for normal forces, the angle of the chosen
						// perpendicular. The normal-force calls below read it before it is
						// replaced.
						_rotation = _isClockWise ? _edge.GetDirectionPerpendicularClockwise().GetAngle() : _edge.GetDirectionPerpendicularCounterClockwise().GetAngle();

						AddLineDistributionNormalForce(lineDistributions[i]);
						AddResultantNormalForce(lineDistributions[i]);

						var perpendicular3D = new Point3D(_isClockWise ? _edge.GetDirectionPerpendicularClockwise() : _edge.GetDirectionPerpendicularCounterClockwise());
						var direction3D = new Point3D(_edge.GetDirection());
						// This is the z component of the perpendicular crossed with the edge
						// direction, and its sign picks the moment's sense. For example,
						// perpendicular (0,1) with direction (1,0) gives 0·0 − 1·1 = −1, so the
						// moment is drawn clockwise.
						var cross = perpendicular3D.X * direction3D.Y - perpendicular3D.Y * direction3D.X;
						// Shear resultants are rotated along the edge direction. This line must
						// stay after the normal-force calls, which use the perpendicular angle.
						_rotation = _edge.GetDirection().GetAngle();
						AddResultantShearForce(resultantForces[i]);
						AddLineDistributionShearForce(resultantForces[i]);
						AddResultantMomentForce(resultantMoment[i],cross<0);
					}
				}
			}

		}

		/// <summary>
		/// Draws a point force labelled Q for each extremum. Negative values are blue and the rest
		/// red. The tooltip shows the label, the load combination name and the element name.
		/// </summary>
		private void AddResultantNormalForce(IDimensionLineResultValueSelector result)
		{
			foreach (ExtremumType extremumType in _extremumTypes)
			{
				GuidValue resultantForceValue = result.Resultant(extremumType);
				// Values whose magnitude is 0.005 or less, including exactly 0.005, are not drawn
				// at all.
				if (0.005 < Math.Abs(resultantForceValue.Value))
				{
					var labelContent = _pdfBuilder.Add
						.Text("Q")
						.AppendEqual()
						.Append(resultantForceValue.Value)
						.GetText();
					var toolTip = _pdfBuilder.Add
						.Text(labelContent)
						.AppendLine()
						.Append(_mechanicsLanguage.LoadCombination.UppercaseFirst())
						.Append(": ")
						.AppendLine(_unitOfWork.LoadCombinationRepository.Get(resultantForceValue.Guid).Name)
						.Append(_elementTypesLanguage.Element.UppercaseFirst() + " - " + _elementName)
						.GetText();

					// The drawing goes on the base layer, and its multileader label goes on the
					// same name plus "Values", matching both memberships from MembershipLayers.
					string layerName = $"{_loadCombinationTypeName}{extremumType}ResultantNormal";

					_pdfBuilder
						.ContinueCanvas()
						.AddStructure.Forces.PointForce()
						.InsertionPoint(_resultantLocation.X, _resultantLocation.Y)
						.Value(resultantForceValue.Value)
						.Rotate(_rotation)
						.AddToLayer(layerName)
						.Color(resultantForceValue.Value < 0 ? Color.Blue : Color.Red)
						.Action.ToolTip(toolTip, Fonts.Regular)
						.AddMultiLeader($"MultiLeaderReactionsResultant{extremumType}")
						.InsertionPointAtLineEnd(true)
						.Append(labelContent).AddToLayer(layerName + "Values")
						.Build()
						.SetZIndex(_elevationLayeringService.ValuesZIndex)
						.Build();
				}
			}
		}

		/// <summary>
		/// The isClockWise argument comes from the cross-product sign in Create, not from the field
		/// _isClockWise.
		/// </summary>
		private void AddResultantMomentForce(IDimensionLineResultValueSelector result, bool isClockWise)
		{
			foreach (ExtremumType extremumType in _extremumTypes)
			{
				GuidValue resultantForceValue = result.Resultant(extremumType);
				if (0.005 < Math.Abs(resultantForceValue.Value))
				{
					var labelContent = _pdfBuilder.Add
						.Text("M")
						.AppendEqual()
						.Append(resultantForceValue.Value)
						.GetText();

					var toolTip = _pdfBuilder.Add
						.Text(labelContent)
						.AppendLine()
						.Append(_mechanicsLanguage.LoadCombination.UppercaseFirst())
						.Append(": ")
						.AppendLine(_unitOfWork.LoadCombinationRepository.Get(resultantForceValue.Guid).Name)
						.Append(_elementTypesLanguage.Element.UppercaseFirst() + " - " + _elementName)
						.GetText();

					string layerName = $"{_loadCombinationTypeName}{extremumType}ResultantMoment";

					var builder = _pdfBuilder
						.ContinueCanvas()
						.AddStructure.Forces.PointMoment()
						.InsertionPoint(_resultantLocation.X, _resultantLocation.Y)
						.CounterClockWise()
						.Value(resultantForceValue.Value)
						.Color(Color.Red)
						.AddToLayer(layerName)
						.Action.ToolTip(toolTip, Fonts.Regular);
					// This choice overrides the CounterClockWise call in the chain above, so the
					// parameter alone decides the drawn sense.
					if (isClockWise)
					{
						builder.ClockWise();
					}
					else
					{
						builder.CounterClockWise();
					}
					builder.AddMultiLeader($"MultiLeaderReactionsResultant{extremumType}")
						.Append(labelContent).AddToLayer(layerName + "Values")
						.Build()
						.SetZIndex(_elevationLayeringService.ValuesZIndex)
						.Build();
				}
			}
		}

		/// <summary>
		/// Draws a green point force labelled V at the shared resultant location, using the
		/// edge-direction rotation that Create sets just before this call.
		/// </summary>
		private void AddResultantShearForce(IDimensionLineResultValueSelector result)
		{
			foreach (ExtremumType extremumType in _extremumTypes)
			{
				GuidValue resultantForceValue = result.Resultant(extremumType);
				if (0.005 < Math.Abs(resultantForceValue.Value))
				{
					var labelContent = _pdfBuilder.Add
						.Text("V")
						.AppendEqual()
						.Append(resultantForceValue.Value)
						.GetText();

					var toolTip = _pdfBuilder.Add
						.Text(labelContent)
						.AppendLine()
						.Append(_mechanicsLanguage.LoadCombination.UppercaseFirst())
						.Append(": ")
						.AppendLine(_unitOfWork.LoadCombinationRepository.Get(resultantForceValue.Guid).Name)
						.Append(_elementTypesLanguage.Element.UppercaseFirst() + " - " + _elementName)
						.GetText();

					string layerName = $"{_loadCombinationTypeName}{extremumType}ResultantShear";

					_pdfBuilder
						.ContinueCanvas()
						.AddStructure.Forces.PointForce()
						.InsertionPoint(_resultantLocation.X, _resultantLocation.Y)
						.Value(resultantForceValue.Value)
						.Rotate(_rotation)
						.AddToLayer(layerName)
						.Color(Color.Green)
						.Action.ToolTip(toolTip, Fonts.Regular)
						.AddMultiLeader($"MultiLeaderReactionsResultant{extremumType}")
						.InsertionPointAtLineEnd(true)
						.Append(labelContent).AddToLayer(layerName + "Values")
						.Build()
						.SetZIndex(_elevationLayeringService.ValuesZIndex)
						.Build();
				}
			}
		}

		/// <summary>
		/// Draws a constant line load labelled q along the edge. It is blue for negative values and
		/// red otherwise.
		/// </summary>
		private void AddLineDistributionNormalForce(IDimensionLineResultValueSelector result)
		{

			// For clockwise marks the start and end points are swapped, so the load runs the same
			// way round the outline whatever the winding.
			Point2D startPoint2D =  _isClockWise ? _edge.GetEndPoint2D() : _edge.GetStartPoint2D();
			Point2D endPoint2D =  _isClockWise ?_edge.GetStartPoint2D():_edge.GetEndPoint2D();
				

			foreach (ExtremumType extremumType in _extremumTypes)
			{
				GuidValue lineDistributionValue = result.LineDistributionValue(extremumType);
				if (0.005 < Math.Abs(lineDistributionValue.Value))
				{
					var labelContent = _pdfBuilder.Add
						.Text("q")
						.AppendEqual()
						.Append(lineDistributionValue.Value)
						.GetText();
					var toolTip = _pdfBuilder.Add
						.Text(labelContent)
						.AppendLine()
						.Append(_mechanicsLanguage.LoadCombination.UppercaseFirst())
						.Append(": ")
						.AppendLine(_unitOfWork.LoadCombinationRepository.Get(lineDistributionValue.Guid).Name)
						.Append(_elementTypesLanguage.Element.UppercaseFirst() + " - " + _elementName)
						.GetText();

					string layerName = $"{_loadCombinationTypeName}{extremumType}LineDistributionNormal";

					_pdfBuilder
						.ContinueCanvas()
						.AddStructure.Forces.LineLoad()
						.StartPoint(startPoint2D.X, startPoint2D.Y)
						.EndPoint(endPoint2D.X, endPoint2D.Y)
						.StartValue(Math.Abs(lineDistributionValue.Value))
						.EndValue(Math.Abs(lineDistributionValue.Value))
						.AddToLayer(layerName)
						.Color(lineDistributionValue.Value < 0 ? Color.Blue : Color.Red)
						.Action.ToolTip(toolTip, Fonts.Regular)
						.AddMultiLeader($"MultiLeaderReactions{extremumType}")
						.Append(labelContent).AddToLayer(layerName + "Values")
						.Build()
						.SetZIndex(_elevationLayeringService.ValuesZIndex)
						.Build();
				}
			}
		}

		private void AddLineDistributionShearForce(IDimensionLineResultValueSelector result)
		{

			// The shear line is shifted off the edge by this perpendicular vector, on the same
			// side used for the resultants.
			var angle = _isClockWise?_edge.GetDirectionPerpendicularClockwise() : _edge.GetDirectionPerpendicularCounterClockwise();
			angle.Scale(0.1);
			// Start and end are swapped for clockwise marks, as in AddLineDistributionNormalForce.
			Point2D startPoint2D = _isClockWise
				? _edge.GetEndPoint2D().Add(angle)
				: _edge.GetStartPoint2D().Add(angle);
			Point2D endPoint2D = _isClockWise
				? _edge.GetStartPoint2D().Add(angle)
				: _edge.GetEndPoint2D().Add(angle);


			// Draws a green shear line load labelled v, with no start or end value set, for each
			// extremum above the threshold.
			foreach (ExtremumType extremumType in _extremumTypes)
			{
				GuidValue lineDistributionValue = result.LineDistributionValue(extremumType);
				if (0.005 < Math.Abs(lineDistributionValue.Value))
				{
					var labelContent = _pdfBuilder.Add
						.Text("v")
						.AppendEqual()
						.Append(lineDistributionValue.Value)
						.GetText();
					var toolTip = _pdfBuilder.Add
						.Text(labelContent)
						.AppendLine()
						.Append(_mechanicsLanguage.LoadCombination.UppercaseFirst())
						.Append(": ")
						.AppendLine(_unitOfWork.LoadCombinationRepository.Get(lineDistributionValue.Guid).Name)
						.Append(_elementTypesLanguage.Element.UppercaseFirst() + " - " + _elementName)
						.GetText();

					string layerName = $"{_loadCombinationTypeName}{extremumType}LineDistributionShear";

					_pdfBuilder
						.ContinueCanvas()
						.AddStructure.Forces.ShearLineLoad()
						.StartPoint(startPoint2D.X, startPoint2D.Y)
						.EndPoint(endPoint2D.X, endPoint2D.Y)
						.AddToLayer(layerName)
						.Color(Color.Green)
						.Action.ToolTip(toolTip, Fonts.Regular)
						.AddMultiLeader($"MultiLeaderReactions{extremumType}")
						.Append(labelContent).AddToLayer(layerName + "Values")
						.Build()
						.SetZIndex(_elevationLayeringService.ValuesZIndex)
						.Build();
				}
			}
		}

		/// <summary>
		/// Registers two memberships for every combination of extremum type, result kind and
		/// direction. That makes 2 × 3 × 2 = 12 per extremum value. Create calls it once per load
		/// combination type.
		/// </summary>
		private void MembershipLayers()
		{
			List<string> result = new List<string> { "Resultant", "LineDistribution" };
			List<string> direction = new List<string> { "Normal", "Shear", "Moment" };
			foreach (ExtremumType extremumType in _extremumTypes)
			{
				foreach (string resultType in result)
				{
					foreach (var directionType in direction)
					{
						// The base membership is named type + extremum + result + direction and is
						// tied to the four layers named by those parts.
						_pdfBuilder
							.ContinueCanvas()
							.Layer.AddLayerMembership()
							.Name($"{_loadCombinationTypeName}{extremumType}{resultType}{directionType}")
							.AllOn()
							.AddLayer(extremumType.ToString())
							.AddLayer(resultType)
							.AddLayer(directionType)
							.AddLayer(_loadCombinationTypeName)
							.Build();
						// The Values membership also adds the "ForceValues" layer, so all labels
						// can be toggled together apart from the drawings.
						_pdfBuilder
							.ContinueCanvas()
							.Layer.AddLayerMembership()
							.Name($"{_loadCombinationTypeName}{extremumType}{resultType}{directionType}Values")
							.AllOn()
							.AddLayer(extremumType.ToString())
							.AddLayer(resultType)
							.AddLayer(directionType)
							.AddLayer(_loadCombinationTypeName)
							.AddLayer("ForceValues")
							.Build();
					}
				}
			}
		}
	}
}
