using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Section;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.Implementations.Converter.StruXML
{
   /// <summary>
   /// Reads the sections of the model file back in the layout the section export writes them
   /// (SectionStruXMLBuilder): names from fd-name fields, material type from fd-mat, the first
   /// contour of the region as the outer outline and the others as holes.
   /// </summary>
   public class SectionConverterService : ISectionConverterService
   {
      private readonly IDatabaseStruXML databaseStruXML;
      private readonly IEdgeTypeConverter edgeTypeConverter;
      private Dictionary<Guid, IEnumerable<Guid>> mergedSections = new Dictionary<Guid, IEnumerable<Guid>>();

      public SectionConverterService(IDatabaseStruXML databaseStruXML, IEdgeTypeConverter edgeTypeConverter)
      {
         this.databaseStruXML = databaseStruXML;
         this.edgeTypeConverter = edgeTypeConverter;
      }

      /// <summary>
      /// Sections written more than once (same name, naming fields and material type) are merged
      /// into the first one; the merged Guids are kept for GetMergedSections.
      /// </summary>
      public IEnumerable<ISection> Convert()
      {
         var sections = new List<ISection>();
         mergedSections = new Dictionary<Guid, IEnumerable<Guid>>();
         foreach (var group in databaseStruXML.GetSections().Select(ConvertSection)
                     .GroupBy(x => (x.Name, x.NameCode, x.NameType, x.NameSize, x.MaterialType)))
         {
            var kept = group.First();
            sections.Add(kept);
            mergedSections[kept.Guid] = group.Skip(1).Select(x => x.Guid).ToList();
         }

         return sections;
      }

      public Dictionary<Guid, IEnumerable<Guid>> GetMergedSections()
      {
         return mergedSections;
      }

      private ISection ConvertSection(Section_type section)
      {
         var contours = section.Region_group?.SelectMany(x => x.Contour).ToList() ?? new List<Contour_type>();
         var identity = Quaternion.NewQuaternion().Identity();
         return new Section
         {
            Guid = new Guid(section.Guid),
            Name = section.Name,
            SectionType = GetSectionType(section.Type),
            MaterialType = GetMaterialType(section.Fdmat),
            NameCode = section.Fd_name_code,
            NameType = section.Fd_name_type,
            NameSize = section.Fd_name_size,
            Geometry = new Geometry
            {
               OuterGeometry = new Contour { Edges = contours.Any() ? edgeTypeConverter.CreateListOfEdges(contours[0].Edge, identity) : new List<IEdge>() },
               Holes = edgeTypeConverter.CreateListOfContours(contours, identity),
            }
         };
      }

      private static SectionType GetSectionType(Sectiontype sectionType)
      {
         switch (sectionType)
         {
            case Sectiontype.Custom:
               return SectionType.Custom;
            case Sectiontype.I:
               return SectionType.I;
            case Sectiontype.U:
               return SectionType.U;
            case Sectiontype.Rect:
               return SectionType.Rectangular;
            case Sectiontype.Circle:
               return SectionType.Circle;
            default:
               return SectionType.Unknown;
         }
      }

      /// <summary>
      /// BORON is written for welded steel and for orthotropic shells; a bar section is read as
      /// welded steel.
      /// </summary>
      private static MaterialType GetMaterialType(Fd_mat_type materialType)
      {
         switch (materialType)
         {
            case Fd_mat_type.STEEL:
               return MaterialType.Steel;
            case Fd_mat_type.CARBON:
               return MaterialType.Concrete;
            case Fd_mat_type.GLASS:
               return MaterialType.Timber;
            case Fd_mat_type.KGLASS:
               return MaterialType.CrossLaminatedTimber;
            case Fd_mat_type.BORON:
               return MaterialType.SteelWelded;
            default:
               return MaterialType.Unknown;
         }
      }
   }
}
