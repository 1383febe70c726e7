/*
 * Serves FEM results indexed by element guid through performanceDictionary, narrowed by load
 * combination and line index. Bar reactions come from the line results of the first FEM result for
 * a combination and element. The start entry is taken as it is, an interior node is the difference
 * between two consecutive entries (CenterNodeBeamReaction), and the end is the last entry with its
 * sign switched (EndBeamReaction).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.FileManagement;
using Common.Geometry;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.FEMResult;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
	public class FEMResultRepository : Repository<IFEMResult>, IFEMResultRepository
	{
		private readonly FEMResultRepositoryDictionaryPerformance performanceDictionary =
			new FEMResultRepositoryDictionaryPerformance();
		public FEMResultRepository(IEnumerable<IFEMResult> context) : base(context) => AddPerformanceDictionary(performanceDictionary);
		public IEnumerable<IFEMResult> GetAllFEMResultOnElements(IEnumerable<Guid> elementGuids)
		{
			var results = new List<IFEMResult>();
			foreach (var elementGuid in elementGuids) results.AddRange(GetAllFEMResultOnElement(elementGuid));
			return results;
		}
		public IEnumerable<IFEMResult> GetAllFEMResultOnElement(Guid elementGuid)
		{
			performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var results);
			// A missing key leaves results null, which becomes a new empty list.
			return results ?? new List<IFEMResult>();
		}
		public IEnumerable<IFEMResult> GetAllFEMResultWithinLoadCombinationElement(Guid loadCombinationGuid, Guid elementGuid) =>
			GetAllFEMResultOnElement(elementGuid).Where(x => x.LoadCombinationGuid == loadCombinationGuid);
		/// <summary>
		/// Returns null, not an empty list, when the element has no result in this combination;
		/// only the first FEM result is used.
		/// </summary>
		public IEnumerable<ILineResult> GetBarReactionsAlongAxis(Guid loadCombinationGuid, Guid elementGuid)
		{
			var result = new List<ILineResult>();
			if (GetAllFEMResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).FirstOrDefault() is not { } femResult)
				return null;
			var lineResults = femResult.LineResults.ToList();
			result.Add(lineResults.First().DeepCopy());
			// Steps two at a time, treating entries i and i+1 as one node: with 6 entries it pairs
			// (1,2) and (3,4), then stops at i = 5, giving 4 reactions in all, with First throwing
			// if the list is empty.
			for (var i = 1; i < lineResults.Count - 1; i += 2)
				result.Add(CenterNodeBeamReaction(lineResults, i).DeepCopy());
			result.Add(EndBeamReaction(lineResults).DeepCopy());
			return result;
		}
		public ILineResult GetBarReactionAtPlaneIntersection(Guid loadCombinationGuid, IElementDefinition<IBarLocationMark> bar, Plane plane)
		{
			// The bar runs from the element placement to the last edge point of its mark, moved
			// into global coordinates with the element's quaternion and placement.
			var barLine = LineSegment3D.NewLineSegment()
				.Point1(bar.Element.Placement)
				.Point2(bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement));
			if (plane.GetIntersectionPoint(barLine.Get3DLine(), 6) is not { } intersectionPoint || !barLine.IsOnSegment(intersectionPoint).Tolerance(4))
				return null;
			// Distance from the bar start to the cut, compared below with the line results'
			// Placement values.
			var intersectionPointOnBar = new Point3D(bar.Element.Placement, intersectionPoint).GetLength();
			if (GetAllFEMResultWithinLoadCombinationElement(
				loadCombinationGuid, bar.Element.Guid).FirstOrDefault() is not { } femResult)
				return null;
			var results = femResult.LineResults.ToList();
			// A cut within 1e-4 of either end returns the start entry or the sign-switched end
			// entry.
			if (Math.Abs(intersectionPointOnBar) < Math.Pow(10, -4))
				return results.First().DeepCopy();
			if (Math.Abs(intersectionPointOnBar - bar.Mark.Edge.GetLength()) < Math.Pow(10, -4)) return EndBeamReaction(results);
			// Steps by one, unlike the axis method: with placements [0, 2, 2, 4] and a cut at 2, i
			// = 1 matches and entries 1 and 2 are paired; null if no interior placement matches.
			for (var i = 1; i < results.Count - 1; i++)
				if (Math.Abs(results[i].Placement - intersectionPointOnBar) <=
					Math.Pow(10, -4)) return CenterNodeBeamReaction(results, i);
			return null;
		}
		public IFEMResult GetAllFEMResultWithinLoadCombinationElementAndLineIndex(
			Guid loadCombinationGuid, Guid elementGuid, int lineIndex) =>
			GetAllFEMResultWithinLoadCombinationElement(loadCombinationGuid, elementGuid).
			FirstOrDefault(x => x.LineIndex == lineIndex);
		private static ILineResult EndBeamReaction(IEnumerable<ILineResult> lineResults)
		{
			// Null when there are no entries.
			return lineResults.LastOrDefault()?.DeepCopy().SwitchSign();
		}
		private static ILineResult CenterNodeBeamReaction(IReadOnlyList<ILineResult> lineResults, int startIndex)
		{
			// Each force and moment component is entry i+1 minus entry i, placed at entry i, so
			// startIndex + 1 must be in range: Force.X of 3 then -5 gives -8.
			var centerNodeReaction = new LineResult
			{
				Placement = lineResults[startIndex].Placement,
				Force = new Force
				{
					X = lineResults[startIndex + 1].Force.X - lineResults[startIndex].Force.X,
					Y = lineResults[startIndex + 1].Force.Y - lineResults[startIndex].Force.Y,
					Z = lineResults[startIndex + 1].Force.Z - lineResults[startIndex].Force.Z
				},
				Moment = new Force
				{
					X = lineResults[startIndex + 1].Moment.X - lineResults[startIndex].Moment.X,
					Y = lineResults[startIndex + 1].Moment.Y - lineResults[startIndex].Moment.Y,
					Z = lineResults[startIndex + 1].Moment.Z - lineResults[startIndex].Moment.Z
				}
			};
			return centerNodeReaction;
		}
	}
}
