/*
 * Compares with another value, and the answer comes only once a tolerance is chosen.
 */
namespace Common.Interfaces
{
	public interface IEquals<in TType>
	{
		IToleranceBuilder<bool> Equals(TType other);
	}
}
