/*
 * Generic load repository that adds load-specific queries on top of the base repository. It owns
 * an index of loads keyed by element guid and by load case guid, which it hands to the base
 * through AddPerformanceDictionary. Element and load-case lookups read that index, while plane and
 * assignment filters scan GetAll. The force, moment and combined-forces methods add up the loads
 * of one load case about the origin. RefreshPerformanceDictionary clears the index and hands it
 * over again.
 */
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads;
using Domain.Services.Plane;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Loads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads
{
	public class LoadRepository<T> : Repository<T>, ILoadRepository<T> where T : IModel, ILoadGeneric<T>
	{
		/// <summary>
		/// Field initialisers run before the base constructor, so this index already exists when
		/// the constructor body registers it.
		/// </summary>
		private readonly LoadRepositoryDictionaryPerformance<T> performanceDictionary = new LoadRepositoryDictionaryPerformance<T>();

		public LoadRepository(IEnumerable<T> context) : base(context)
		{
			AddPerformanceDictionary(performanceDictionary);
		}

		public IEnumerable<T> GetAllOnPlane(Plane plane)
		{
			// The filter is deferred, so each enumeration of the result tests the loads again.
			return GetAll().Where(load => load.IsOnPlane(plane));
		}

		public IEnumerable<T> GetAllLoadsAssignedToElement()
		{
			// Guid.Empty marks an unassigned load, so this method and the next split all loads
			// into two disjoint sets.
			return GetAll().Where(load => load.AssignedToElementGuid != Guid.Empty);
		}

		public IEnumerable<T> GetAllLoadsNotAssignedToElement()
		{
			return GetAll().Where(load => load.AssignedToElementGuid == Guid.Empty);
		}

		public IEnumerable<T> GetLoadsAssignedToElement(Guid elementGuid)
		{
			// On a miss TryGetValue leaves results null and an empty list is returned. On a hit
			// the caller receives the index's own list.
			performanceDictionary.ElementGuidResults.TryGetValue(elementGuid, out var results);
			return results ?? new List<T>();
		}

		public IEnumerable<T> GetLoadsAssignedToElements(IEnumerable<Guid> elementGuids)
		{
			var results = new List<T>();
			// Guids are not deduplicated; passing the same element twice returns its loads twice.
			foreach (var elementGuid in elementGuids)
			{
				results.AddRange(GetLoadsAssignedToElement(elementGuid));
			}

			return results;
		}


		public IEnumerable<T> GetForcesInLoadCase(Guid loadCaseGuid)
		{
			performanceDictionary.LoadCaseGuidResults.TryGetValue(loadCaseGuid, out var results);
			return results ?? new List<T>();
		}

		public IEnumerable<T> GetForcesInLoadCases(IEnumerable<Guid> loadCaseGuids)
		{
			var results = new List<T>();
			foreach (var loadCaseGuid in loadCaseGuids)
			{
				results.AddRange(GetForcesInLoadCase(loadCaseGuid));
			}
			return results;
		}

		public Point3D GetLoadCaseForce(Guid loadCaseGuid)
		{
			// A load case with no loads yields this zero vector.
			var force = new Point3D(0, 0, 0);
			foreach (var load in GetForcesInLoadCase(loadCaseGuid))
			{
				force.Add(load.GetResultantVector());
			}

			return force;
		}

		public Point3D GetLoadCaseMomentAroundOrigo(Guid loadCaseGuid)
		{
			var moment = new Point3D(0, 0, 0);
			foreach (var load in GetForcesInLoadCase(loadCaseGuid))
			{
				// A fresh origin point is built for every load, and each load reports its own
				// moment about it.
				moment.Add(load.GetMomentAroundPoint(new Point3D(0, 0, 0)));
			}

			return moment;
		}

		public Forces3D GetLoadCaseForcesAroundOrigo(Guid loadCaseGuid)
		{
			// Each of the two calls looks up the load case separately.
			return new Forces3D(GetLoadCaseForce(loadCaseGuid), GetLoadCaseMomentAroundOrigo(loadCaseGuid));
		}

		/// <summary>
		/// The index is keyed at the time loads are added, so after a load's element or load case
		/// changes, lookups use the old keys until this runs.
		/// </summary>
		public void RefreshPerformanceDictionary()
		{
			performanceDictionary.Clear();
			AddPerformanceDictionary(performanceDictionary);
		}
	}
}
