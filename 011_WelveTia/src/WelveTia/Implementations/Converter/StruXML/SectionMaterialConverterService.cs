using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.SectionMaterial;

namespace WelveTia.Implementations.Converter.StruXML
{
   /// <summary>
   /// One combined section material per complex section of the model file (its Guid is the one the
   /// bars refer to), with one entry per section part. The material is the one the bars using the
   /// complex section are given.
   /// </summary>
   public class SectionMaterialConverterService : ISectionMaterialConverterService
   {
      private readonly IDatabaseStruXML databaseStruXML;

      public SectionMaterialConverterService(IDatabaseStruXML databaseStruXML)
      {
         this.databaseStruXML = databaseStruXML;
      }

      public IEnumerable<ISectionMaterial> Convert(Dictionary<Guid, IEnumerable<Guid>> mergedSections)
      {
         var barParts = databaseStruXML.GetBars().Where(x => x.Bar_part != null).SelectMany(x => x.Bar_part).ToList();
         var sectionMaterials = new List<ISectionMaterial>();
         foreach (var complexSection in databaseStruXML.GetComplexSections())
         {
            var materialGuid = barParts.FirstOrDefault(x => x.Complex_section == complexSection.Guid && x.Complex_material != null)?.Complex_material;
            foreach (var section in complexSection.Section)
            {
               var sectionGuid = new Guid(section.Guid);
               // A merged section resolves to the section that was kept.
               var kept = mergedSections.FirstOrDefault(x => x.Value.Contains(sectionGuid));
               sectionMaterials.Add(new SectionMaterial
               {
                  CombinedSectionMaterialGuid = new Guid(complexSection.Guid),
                  SectionGuid = kept.Value is null ? sectionGuid : kept.Key,
                  MaterialGuid = materialGuid is null ? Guid.Empty : new Guid(materialGuid),
               });
            }
         }

         return sectionMaterials;
      }
   }
}
