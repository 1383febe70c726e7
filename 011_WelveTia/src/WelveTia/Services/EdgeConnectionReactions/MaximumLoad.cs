/*
 * Mutable record of one element's peak load, with its load combination and a line index.
 */
using System;
using Domain.Services.EdgeConnectionReactions;

namespace WelveTia.Services.EdgeConnectionReactions
{
	public class MaximumLoad : IMaximumLoad
	{
		public Guid LoadCombinationGuid { get; set; }

		public Guid ElementGuid { get; set; }

		public int LineIndex { get; set; }

		public double Maximum { get; set; }
	}
}
