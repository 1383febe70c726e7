/*
 * Returns a constant 2 from Values; the class holds no state.
 */
using Domain.Settings;

namespace WelveTia.Implementations.Domain.Settings;

public class DecimalSettings : IDecimalSettings
{
    public int Values()
    {
        return 2;
    }
}
