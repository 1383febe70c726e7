/*
 * Formats a sequence of elements into a single table string.
 */
namespace Common.Interfaces
{
	using System.Collections.Generic;

	public interface ITextTableBuilder<in T>
	{
		string GetStringTable(IEnumerable<T> elements);
	}
}
