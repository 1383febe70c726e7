/*
 * Two license system options with the fixed values 0 and 1.
 */
namespace Common.Services.Settings
{
	public enum LicenseSystemType
	{
		Flex = 0,

		Web = 1,
	}
}
