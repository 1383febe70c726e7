/*
 * Holds a selected national annex value together with a settable name.
 */
namespace Common.InversionOfControl
{
	using Common.Enum;

	public interface INationalAnnex
	{
		NationalAnnexEnum NationalAnnex { get; set; }

		string Name { get; set; }
	}
}
