/*
 * Fluent text editing contract: each edit returns TBuilder so that calls chain, and
 * GetCurrentValue reads the accumulated text.
 */
namespace Common.Interfaces.Document
{
	using System.Text;

	public interface ITextStringBuilder<out TBuilder>
	{
		TBuilder Clear();

		TBuilder Delete(int startIndex, int length);

		TBuilder AppendLine();

		TBuilder AppendLine(string content);

		TBuilder AppendLine(StringBuilder content);

		TBuilder Append(string content);

		TBuilder Append(StringBuilder content);

 		TBuilder Append(string content, int index);

		TBuilder Append(StringBuilder content, int index);

		/// <summary>
		/// This is a setting rather than an edit of the content, yet it still returns the builder
		/// so chaining continues.
		/// </summary>
		TBuilder IsEllipsisAtEnd(bool isEllipsisAtEnd);

		TBuilder RemoveLastLine();

		TBuilder RemoveLastNonEmptyLine();

		string GetCurrentValue();
	}
}
