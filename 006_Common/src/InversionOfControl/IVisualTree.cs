/*
 * Finds WPF visual children of type T under a given DependencyObject.
 */
namespace Common.InversionOfControl
{
	using System.Collections.Generic;
	using System.Windows;

	public interface IVisualTree
	{
		IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject)
			where T : DependencyObject;
	}
}
