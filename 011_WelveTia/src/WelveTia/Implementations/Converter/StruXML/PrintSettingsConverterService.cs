using Domain.Converter.StruXML;
using Domain.Models.Dimension.Print;

namespace WelveTia.Implementations.Converter.StruXML
{
   /// <summary>
   /// The design model file holds no print options, so an imported project starts from the
   /// defaults of PrintSettings.
   /// </summary>
   public class PrintSettingsConverterService : IPrintSettingsConverterService
   {
      public IPrintSettings Convert()
      {
         return new PrintSettings();
      }
   }
}
