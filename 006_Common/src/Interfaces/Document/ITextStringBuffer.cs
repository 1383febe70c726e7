/*
 * Text builder that returns itself from each call and exposes an event with a string payload.
 */
namespace Common.Interfaces.Document
{
	using System;

	public interface ITextStringBuffer : ITextStringBuilder<ITextStringBuffer>
	{
		event EventHandler<string> BufferAppendedHandler;
	}
}
