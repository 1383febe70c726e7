/*
 * Loads a dimension project file into an in-memory context and then serves its parts to callers.
 * Initialize first checks the file through the scrambler, the extension and whether the file
 * exists. It then reads the file either as compressed or as plain JSON and converts the transfer
 * object into the context that every getter reads. Save writes a transfer object back in
 * compressed form using the scrambler's key. Until an Initialize call succeeds, every getter
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.FileManagement;
using Common.Implementations;
using Common.Implementations.Document;
using Common.InversionOfControl.Base;
using Common.Models.ProjectInformation;
using Common.Services;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter;
using Domain.DataTransferObject;
using Domain.File.IO;
using Domain.License;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Print;
using Domain.Models.Dimension.ProjectInformation;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;

namespace WelveTia.Implementations.Domain.File.IO.Dimension
{
   public class DatabaseDimension : IDatabaseDimension
   {
      private readonly IFileManager fileManager;
      private readonly IDataTransferObjectConverter dataTransferObjectConverter;
      private readonly PREFAB.Implementations.Domain.File.IO.Dimension.Scrambler scrambler;
      /// <summary>
      /// Replaced only when Initialize fully succeeds; a failed or skipped load keeps the context
      /// from any earlier call.
      /// </summary>
      DimensionContext dimension;


      public DatabaseDimension (IFileManager fileManager,
                                IDataTransferObjectConverter dataTransferObjectConverter,
                                PREFAB.Implementations.Domain.File.IO.Dimension.Scrambler scrambler)
      {
         this.fileManager = fileManager;
         this.dataTransferObjectConverter = dataTransferObjectConverter;
         this.scrambler = scrambler;
      }

      #region Implementation of IDatabaseDimension

      /// <summary>
      /// The caller supplies an already converted transfer object; the context held by this
      /// instance is neither read nor updated here.
      /// </summary>
      public void Save(string filePath, DimensionContextDto data)
      {
         fileManager.CompressFile(filePath, data, scrambler.GetScrambler());
      }

      /// <summary>
      /// Failures are not reported to the caller: an invalid file shows a message box, and an
      /// unsupported extension or a missing file returns silently.
      /// </summary>
      public void Initialize(string filePath)
      {
         // The early return leaves the held context as it was, so getters keep returning the
         // previously loaded project, or null if none was loaded.
         if (!scrambler.IsValid(filePath))
         {
            IoC.UI.ShowMessageThreadSafe(new MessageBoxDialogViewModel
            {
               MessageStringBuilder = new TextStringStringBuilder().Append("Error reading this file"),
               CancelText = "OK"
            });
            return;
         }

         //Dimension file
         var allowedFileFormats = new List<string>{".prefab", ".pfp"};
         // The extension is lowercased before the comparison, so "Model.PFP" gives ".pfp" and
         // matches. A path without an extension gives an empty string and is rejected.
         var fileFormatSupported = allowedFileFormats.Any(x => string.Equals(x, Path.GetExtension(filePath)?.ToLower())); // case insensitive
         if (System.IO.File.Exists(filePath) && fileFormatSupported)
         {
            // The static FileCompressor is asked whether the file carries a scrambler. If it does,
            // the compressed reader is used; otherwise the file is read as plain JSON.
            var dimensionContextDto = !string.IsNullOrEmpty(FileCompressor.GetScrambler(filePath))
               ? fileManager.ReadCompressedFile(filePath, new DimensionContextDto())
               : fileManager.ReadFromJsonFile(filePath, new DimensionContextDto());

            // The second argument is true only when the scrambler reports a Viewer license for
            // this file, so the converter can build a viewer-mode context.
            dimension = dataTransferObjectConverter
               .ConvertDtoToContext(dimensionContextDto, scrambler.GetLicense(filePath) == LicenseType.Viewer);
         }
      }

      
      /// <summary>
      /// Returns the field itself, so the result is null before a successful Initialize.
      /// </summary>
      public DimensionContext GetContext()
      {
         return dimension;
      }

      /// <summary>
      /// This getter and the ones below use the null-conditional operator, so before loading they
      /// return null rather than throwing.
      /// </summary>
      public IDefaultProjectInformation GetDefaultProjectInformation()
      {
         return dimension?.DefaultProjectInformation;
      }

      public IOtherProjectInformation GetOtherProjectInformation()
      {
         return dimension?.OtherProjectInformation;
      }

      public IPrintSettings GetPrintSettings()
      {
         return dimension?.PrintSettings;
      }

      public IEnumerable<IMaterial> GetMaterials()
      {
         return dimension?.Materials;
      }

      public IEnumerable<IGridLine> GetAxes()
      {
         return dimension?.GridLines;
      }

      public IEnumerable<ISection> GetSections()
      {
         return dimension?.Sections;
      }

      public IEnumerable<IStorey> GetStoreys()
      {
         return dimension?.Storeys;
      }

      public IEnumerable<IElement> GetElements()
      {
         return dimension?.Elements;
      }

      public IEnumerable<ISlabMark> GetSlabs()
      {
         return dimension?.SlabMarks;
      }

      public IEnumerable<IBarMark> GetBars()
      {
         return dimension?.BarMarks;
      }

      public IEnumerable<IFictitiousBarMark> GetFictitiousBars()
      {
         return dimension?.FictitiousBarMarks;
      }

      public IEnumerable<IFictitiousShellMark> GetFictitiousShellMarks()
      {
         return dimension?.FictitiousShellMarks;
      }

      public IEnumerable<ICoverMark> GetCovers()
      {
         return dimension?.CoverMarks;
      }

      public IEnumerable<IPanelMark> GetPanels()
      {
         return dimension?.PanelMarks;
      }

      public IEnumerable<IEdgeConnection> GetEdgeConnections()
      {
         return dimension?.EdgeConnections;
      }

      public IEnumerable<ILineSupport> GetLineSupports()
      {
         return dimension?.LineSupports;
      }

      public IEnumerable<IPointSupport> GetPointSupports()
      {
         return dimension?.PointSupports;
      }
      
      public IEnumerable<ILoadCase> GetLoadCases()
      {
         return dimension?.LoadCases;
      }

      public IEnumerable<ILoadCombination> GetLoadCombinations()
      {
         return dimension?.LoadCombinations;
      }

      public IEnumerable<IFEMResult> GetFEMResults()
      {
         return dimension?.FEMResults;
      }

      public IEnumerable<IFEMResult> GetBarResults()
      {
         return dimension?.BarResults;
      }

      public IEnumerable<IDimensionResult> GetDimensionResults()
      {
         return dimension?.DimensionResults;
      }
      #endregion
   }
}
