/*
 * MaximumAbsolute is 1, Maximum 2 and Minimum 3, so the default value 0 matches no member.
 */
namespace Domain.Services.Enum
{
	public enum ExtremumType
	{
		MaximumAbsolute = 1,
		Maximum,
		Minimum
	}
}
