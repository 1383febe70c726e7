using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.File.IO;
using Domain.Models.Dimension.SectionMaterial;

namespace WelveTia.Implementations.Converter.StruXML
{
   /// <summary>
   /// One combined section material per section that a complex section of the model file lists
   /// (the bar marks take their start and end sections by those Guids). The material is the one
   /// the bars using the complex section are given.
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
               if (sectionMaterials.Any(x => x.CombinedSectionMaterialGuid == sectionGuid)) continue;
               // A merged section resolves to the section that was kept.
               var kept = mergedSections.FirstOrDefault(x => x.Value.Contains(sectionGuid));
               sectionMaterials.Add(new SectionMaterial
               {
                  CombinedSectionMaterialGuid = sectionGuid,
                  SectionGuid = kept.Value is null ? sectionGuid : kept.Key,
                  MaterialGuid = materialGuid is null ? Guid.Empty : new Guid(materialGuid),
               });
            }
         }

         return sectionMaterials;
      }
   }
}
