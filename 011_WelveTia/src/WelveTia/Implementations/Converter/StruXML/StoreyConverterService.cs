using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.Storey;

namespace WelveTia.Implementations.Converter.StruXML
{
   public class StoreyConverterService : IStoreyConverterService
   {
      private readonly IDatabaseStruXML databaseStruXML;

      public StoreyConverterService(IDatabaseStruXML databaseStruXML)
      {
         this.databaseStruXML = databaseStruXML;
      }

      #region Implementation of IEnumerableConverter<IStorey>

      /// <summary>
      /// A storey's height is the level of its origin (Z), which is where GetStoreyPlane puts the
      /// storey plane.
      /// </summary>
      public IEnumerable<IStorey> Convert()
      {
         return databaseStruXML.GetStoreys().Select(storeyType => new Storey()
            {
               Guid = new Guid(storeyType.Guid),
               Name = storeyType.Name,
               Height = storeyType.Origo.Z,
            }).Cast<IStorey>().ToList();
      }

      #endregion
   }
}
