/*
 * Repository of 3D line loads built on the shared load repository, leaving out degenerate loads
 * before they reach the base.
 */
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.UnitOfWork.Repository.Loads;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories.Loads
{
	public class LineLoadRepository : LoadRepository<ILineLoad3D>, ILineLoadRepository
	{
		/// <summary>
		/// Line loads whose start equals their end have zero length and are filtered out; a null
		/// context is forwarded as null rather than filtered.
		/// </summary>
		public LineLoadRepository(IEnumerable<ILineLoad3D> context) : base(context?.Where(lineLoad3D => !lineLoad3D.Start.Equals(lineLoad3D.End)))
		{
		}
	}
}
