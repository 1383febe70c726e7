/*
 * Keeps the application's default settings in a JSON file and loads it once, when the object is
 * constructed. If the primary file is missing, the load falls back to a copy in the user's
 * application-data folder. Files saved with the older compression-zone and redistribution fields
 * are mapped in memory to the newer method and solution pair. Save writes only to the primary path
 * and does not change the cached object that GetSettings returns.
 */
using System;
using System.IO;
using Common.FileManagement;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Settings;

namespace WelveTia.Implementations.Domain.File.IO.Dimension
{
   public class DatabasePrefabSettings : IDatabasePrefabSettings
   {
      private readonly IFileManager fileManager;
      private readonly IDefaultFileLocations defaultFileLocations;
      private readonly WelveTiaDefaultSettings settings;
      private readonly string filePath;


      public DatabasePrefabSettings(IFileManager fileManager,
         IDefaultFileLocations defaultFileLocations)
      {
         this.fileManager = fileManager;
         this.defaultFileLocations = defaultFileLocations;
         // The primary path, used by Save and by the first existence check in Load.
         filePath = defaultFileLocations.OtherSettingsPathDirectoryPath + "/Settings.json";
         // Load reads the field filePath, so that field must be assigned before this call.
         settings = Load();
      }

      #region Implementation of IDatabasePrefabSettings

      public void Save(WelveTiaDefaultSettings data)
      {
         // This always writes to the primary path, even when the loaded settings came from the
         // fallback file.
         fileManager.WriteToJsonFile(filePath, data, false);
      }

      public WelveTiaDefaultSettings GetSettings()
      {
         return settings;
      }

      #endregion

      private WelveTiaDefaultSettings Load()
      {
         var path = filePath;
         // When the primary file does not exist, the reader is pointed at Settings.json in a fixed
         // subfolder of the user's application-data folder instead.
         if (!System.IO.File.Exists(defaultFileLocations.OtherSettingsPathDirectoryPath + "/Settings.json"))
         {
            var userFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                               "/Contoso/WelveTia";
            path = userFilePath + "/Settings.json";
         }
         
         var welveTiaDefaultSettings = fileManager.ReadFromJsonFile(path, new WelveTiaDefaultSettings());
         // If the reader yields null, defaults are used and no migration is attempted.
         if (welveTiaDefaultSettings == null)
         {
            return new WelveTiaDefaultSettings();
         }

         // The migration result is kept only in memory; the file is rewritten only if a caller
         // later passes these settings to Save.
         if (!welveTiaDefaultSettings.UpdatedToNewMethod)
         {
            var (method, solution) = OldTypeVersion25(welveTiaDefaultSettings.CompressionZone, welveTiaDefaultSettings.RedistributionTypeEnum);
            welveTiaDefaultSettings.Solution = solution;
            welveTiaDefaultSettings.Method = method;
            welveTiaDefaultSettings.UpdatedToNewMethod = true;
         }

         return welveTiaDefaultSettings;
      }

      /// <summary>
      /// The rules apply in order: an ElasticityClass compression zone wins regardless of the
      /// redistribution type; after that, FEMDesign and then PlasticOptimized are checked; any
      /// other combination falls back to per-storey plastic redistribution.
      /// </summary>
      private static (MethodEnum Method, SolutionEnum Solution) OldTypeVersion25(CompressionZoneEnum compressionZone,
         RedistributionTypeEnum redistributionType)
      {
         if (compressionZone == CompressionZoneEnum.ElasticityClass)
         {
            return (MethodEnum.BasedOnFEMDesign, SolutionEnum.ElasticCompressionZones);
         }
         if (redistributionType == RedistributionTypeEnum.FEMDesign)
         {
            return (MethodEnum.BasedOnFEMDesign, SolutionEnum.PlasticCompressionZones);
         }
         if (redistributionType == RedistributionTypeEnum.PlasticOptimized)
         {
            return (MethodEnum.PrefabPlasticRedistribution, SolutionEnum.DirectConstantByElement);
         }

         return (MethodEnum.PrefabPlasticRedistribution, SolutionEnum.PerStorey);
      }
   }
}
