/*
 * Three flags that state which of PDF, Excel and StruXML saving is supported.
 */
namespace Common.InversionOfControl
{
	public interface ISupportSavingFileTypes
	{
		bool Pdf { get; set; }

		bool Excel { get; set; }

		bool StruXML { get; set; }
	}
}
