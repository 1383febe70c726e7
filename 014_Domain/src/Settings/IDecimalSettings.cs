/*
 * Exposes one integer setting, read through the parameterless Values method.
 */
namespace Domain.Settings
{
    public interface IDecimalSettings
    {
        int Values();
    }
}
