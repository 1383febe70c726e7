/*
 * Contract to save and read back WelveTiaDefaultSettings; neither call takes a path.
 */
using Domain.Models.Settings;

namespace Domain.File.IO
{
    public interface IDatabasePrefabSettings
    {
        void Save(WelveTiaDefaultSettings data);

        WelveTiaDefaultSettings GetSettings();
    }
}
