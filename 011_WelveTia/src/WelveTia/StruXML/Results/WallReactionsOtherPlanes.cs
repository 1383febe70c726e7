/*
 * Finds line results from shell elements in other planes that meet each wall and turns them into
 * line loads on that wall. The public method stores the load-case map and collects the FEM shell
 * results once. It then sets the wall field before each pass, because the private methods read the
 * wall, results and map from fields. Each crossing result line is moved into the wall's local
 * plane, clipped to its outer geometry and split at connected edges. Every reaction is then cut to
 * each piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using PREFAB.Services.LineResults;
using PREFAB.Services.Reactions;

namespace WelveTia.StruXML.Results {
	public class WallReactionsOtherPlanes {
		private readonly IElementJoinedMarkService elementJoinedMarkService;
		private readonly ILoadCombinationService loadCombinationService;
		private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
		private readonly GetLoadsOtherPlanesNotOnEdge getLoadsOtherPlanesNotOnEdge;
		/// <summary>
		/// Set per wall by the loop in the public method. The private methods assume it holds the
		/// wall being processed, so calls on one instance must not overlap.
		/// </summary>
		private IElementDefinition<ISlabMark> wall;
		private IList<DimensionResult3D> results;
		private Dictionary<Guid, Guid> loadCasesLoadCombination;

		public WallReactionsOtherPlanes(IElementJoinedMarkService elementJoinedMarkService, ILoadCombinationService loadCombinationService, EdgeConnectionResultSelector edgeConnectionResultSelector, GetLoadsOtherPlanesNotOnEdge getLoadsOtherPlanesNotOnEdge) {
			this.elementJoinedMarkService = elementJoinedMarkService;
			this.loadCombinationService = loadCombinationService;
			this.edgeConnectionResultSelector = edgeConnectionResultSelector;
			this.getLoadsOtherPlanesNotOnEdge = getLoadsOtherPlanesNotOnEdge;
		}

		public IEnumerable<ILineLoad3D> GetReactionFromOtherPlanesOnElements(IEnumerable<IElementDefinition<ISlabMark>> slabs, Dictionary<Guid, Guid> inputLoadCasesLoadCombination) {
			loadCasesLoadCombination = inputLoadCasesLoadCombination;
			// Only elements whose mark type is Wall are processed; other slabs in the input are
			// ignored.
			List<IElementDefinition<ISlabMark>> loadElements = slabs.Where(x => x.Mark.Type == global::Domain.DataTransferObject.Enums.ElementType.Wall).ToList();

			List<ILineLoad3D> walls = new List<ILineLoad3D>();
			results = edgeConnectionResultSelector.GetElementsLoads(elementJoinedMarkService.GetFEMShellElements());
			foreach (IElementDefinition<ISlabMark> loadElement in loadElements) {
				wall = loadElement;
				walls.AddRange(GetReactionsOnWallFromOtherPlanes());
			}
			return walls;
		}

		private IEnumerable<ILineLoad3D> GetReactionsOnWallFromOtherPlanes() {
			List<ILineLoad3D> walls = new List<ILineLoad3D>();
			Plane wallPlane = wall.GetPlane();
			// Keeps results whose global Z is not parallel to the wall normal, then narrows them
			// by the wall plane and by the wall's box.
			IEnumerable<DimensionResult3D> intersectingLines = results.Where(dimensionResult3D => !dimensionResult3D.GetGlobalZ().IsParallel(wallPlane.NormalVector3D)).GetOnPlane(wallPlane).GetIntersectingBox3D(wall);
			foreach (DimensionResult3D dimensionResult3D in intersectingLines) {
				walls.AddRange(DimensionResult(dimensionResult3D));
			}
			return walls;
		}


		private IEnumerable<ILineLoad3D> DimensionResult(DimensionResult3D dimensionResult3D) {
			IEnumerable<LineSegment2D> lineSegments = Get2DLineSegments(dimensionResult3D);
			IEnumerable<ILineLoad3D> reactionsOnLine = GetLineLoadReactions(dimensionResult3D);
			return GetLoadsOnLineSegments(lineSegments, reactionsOnLine.ToList());
		}

		private IEnumerable<ILineLoad3D> GetLineLoadReactions(DimensionResult3D dimensionResult3D) {
			List<ILineLoad3D> reactionsOnLine = new List<ILineLoad3D>();
			// Each reaction is relabelled with the load case mapped from its combination guid and
			// tied to the current wall. A combination missing from the map throws
			// KeyNotFoundException.
			foreach (Guid loadCaseGuid in loadCombinationService.GetAllCalculatedToPrint().Select(x => x.Guid)) {
				foreach (ILineLoad3D reaction in dimensionResult3D.GetAllForce(loadCaseGuid)) {
					reaction.LoadCaseGuid = loadCasesLoadCombination[loadCaseGuid];
					reaction.AssignedToElementGuid = wall.Element.Guid;
					reactionsOnLine.Add(reaction);
				}
			}
			return reactionsOnLine;
		}

		private IEnumerable<LineSegment2D> Get2DLineSegments(ILineSegment3DExtension lineSegment3D) {
			// Only wall edges with a non-empty connection type are used to split the crossing
			// segments.
			List<LineSegment2D> allEdges = wall.Mark.Geometry.GetAllEdges().Where(x => x.EdgeConnectionType != Guid.Empty).Select(x => x.GetLineSegment()).ToList();

			LineSegment2D localLineSegment = wall.TransformGlobalToLocal(lineSegment3D.Get3DLineSegment());
			List<LineSegment2D> lineSegments = wall.Mark.Geometry.GetOuterGeometryIntersectingLineSegments(localLineSegment).ToList();
			// An edge that leaves a segment unchanged is skipped, judged by the first piece being
			// equal ignoring direction. Otherwise the segment is removed and the index steps back
			// so the next item is not missed. The pieces are appended, so later passes check them
			// again.
			for (int index = 0; index < lineSegments.Count; index++) {
				LineSegment2D lineSegment = lineSegments[index];
				foreach (LineSegment2D edge in allEdges) {
					List<LineSegment2D> segments = lineSegment.RemoveFromThis(edge).ToleranceDefault().ToList();
					if (segments.Any() && segments.First().EqualsIgnoreDirection(lineSegment).ToleranceDefault()) {
						continue;
					}
					if (index < 0) {
						break;
					}

					if (lineSegments.Count <= index) {
						break;
					}
					lineSegments.RemoveAt(index);
					index--;
					lineSegments.AddRange(segments);
					break;
				}
			}
			return lineSegments;
		}

	
		private IEnumerable<ILineLoad3D> GetLoadsOnLineSegments(IEnumerable<LineSegment2D> lineSegments, IList<ILineLoad3D> reactionsOnLine) {
			List<ILineLoad3D> lineLoadsForElement = new List<ILineLoad3D>();
			foreach (LineSegment2D lineSegment in lineSegments) {
				LineSegment3D lineSegment3D = wall.TransformLocalToGlobal(lineSegment);
				// Segments shorter than 1e-6 are dropped, so no zero-length loads are produced.
				if (lineSegment3D.GetLength() < Math.Pow(10, -6)) {
					continue;
				}
				lineLoadsForElement.AddRange(GetLineLoadsOnSegment(lineSegment3D, reactionsOnLine));
			}
			return lineLoadsForElement;
		}

		private static IEnumerable<ILineLoad3D> GetLineLoadsOnSegment(LineSegment3D lineSegment3D, IEnumerable<ILineLoad3D> reactionsOnLine) {
			List<ILineLoad3D> lineLoads = new List<ILineLoad3D>();
			foreach (ILineLoad3D reactionOnLine in reactionsOnLine) {
				// Each reaction is deep-copied before it is cut, so the same reaction list can
				// serve every segment. Only parts that carry a load are kept, each with a fresh
				// guid.
				ILineLoad3D newLineLoad = reactionOnLine.DeepCopy().SelectPart(lineSegment3D);
				if (newLineLoad.AnyLoad()) {
					newLineLoad.Guid = Guid.NewGuid();
					lineLoads.Add(newLineLoad);
				}
			}
			return lineLoads;
		}
	}
}
