/*
 * Loads and saves the program settings as one ISettings object.
 */
using Common.Models.Settings;

namespace Common.File.IO.Settings;

public interface IDatabaseSettings
{
    ISettings GetSettings();
    void Save(ISettings settings);
}
