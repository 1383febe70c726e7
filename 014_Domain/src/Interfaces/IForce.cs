/*
 * Checks whether any load is present, optionally with a decimals argument.
 */
namespace Domain.Interfaces
{
    /// <inheritdoc />
    public interface IForce
    {
        bool AnyLoad();

        bool AnyLoad(int decimals);
    }
}
