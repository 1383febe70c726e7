/*
 * Section is the domain model for a cross-section: its identity, type, material and naming parts,
 * plus an IGeometry. It converts from and to SectionDto, and it can print itself as C#
 * object-initializer source text. DeepCopy copies the plain fields and deep-copies the geometry.
 * ShallowCopy leaves both objects sharing one geometry instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Common;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;
using Domain.DataTransferObject.Section;

namespace Domain.Models.Dimension.Section
{
    public class Section : ISection, 
        //  Interfaces
        IModel, ICloneable<ISection>,
        IDto<SectionDto>
    {
        #region Properties
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public SectionType SectionType { get; set; }
        public MaterialType MaterialType { get ; set ; }
        public string NameCode { get ; set ; }
        public string NameType { get ; set ; }
        public string NameSize { get ; set ; }
        /// <summary>
        /// Starts as an empty Geometry, so ToString and DeepCopy can call into it on a freshly
        /// built Section.
        /// </summary>
        public IGeometry Geometry { get; set; } = new Geometry();

        #endregion

        #region Constructors
        public Section()
        {
        }

        public Section(SectionDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            SectionType = dto.SectionType;
            MaterialType = dto.MaterialType;
            NameCode = dto.NameCode;
            NameType = dto.NameType;
            NameSize = dto.NameSize;
            // Wraps the DTO geometry in a new Geometry object rather than keeping the DTO
            // instance.
            Geometry = new Geometry(dto.Geometry);
            
        }
        #endregion

        #region ToString
        /// <summary>
        /// Produces text shaped like a C# initializer. nameof returns the property names
        /// SectionType and MaterialType, which are written as enum qualifiers, so a line reads like
        /// "SectionType = SectionType.X". The geometry's own ToString text is spliced in as
        /// follows. Its first line goes on the same line as "Geometry = ", and each later line gets
        /// one extra tab. For example, "new Geometry()" followed by "{" becomes "\tGeometry = new
        /// Geometry()" then "\t{".
        /// </summary>
        public override string ToString()
        {
            string type = nameof(SectionType);
            string material = nameof(MaterialType);

            StringBuilder code = new StringBuilder();
            code.AppendLine($"new Section()");
            code.AppendLine("{");
            code.AppendLine($"\t{nameof(Guid)} = new Guid(\"{Guid}\"),");
            code.AppendLine($"\t{nameof(Name)} = \"{Name}\",");
            code.AppendLine($"\t{nameof(SectionType)} = {type}.{SectionType},");
            code.AppendLine($"\t{nameof(MaterialType)} = {material}.{MaterialType},");
            code.AppendLine($"\t{nameof(NameCode)} = \"{NameCode}\",");
            code.AppendLine($"\t{nameof(NameType)} = \"{NameType}\",");
            code.AppendLine($"\t{nameof(NameSize)} = \"{NameSize}\",");

            code.Append($"\t{nameof(Geometry)} = ");

            bool isFirstLine = true;
            using (StringReader reader = new StringReader(Geometry.ToString()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The first line is appended without a tab because it continues the "Geometry
                    // = " text already written on that line.
                    if (isFirstLine)
                    {
                        code.AppendLine(line);
                        isFirstLine = false;
                        continue;
                    }

                    code.AppendLine("\t" + line);
                }
            }

            code.AppendLine("}");

            return code.ToString();
        }

        #endregion

        #region ICloneable

        public ISection DeepCopy()
        {
            return new Section
            {
                Guid = Guid,
                Name = Name,
                SectionType = SectionType,
                MaterialType = MaterialType,
                NameCode = NameCode,
                NameType = NameType,
                NameSize = NameSize,
                Geometry = Geometry.DeepCopy()
            };
        }

        public ISection ShallowCopy()
        {
            // MemberwiseClone makes a new object, but its Geometry property still points to this
            // section's geometry.
            return (ISection)MemberwiseClone();
        }

        #endregion

        #region IDto
        public SectionDto ConvertToDto()
        {
            return new SectionDto()
            {
                Guid = Guid,
                Name = Name,
                SectionType = SectionType,
                MaterialType = MaterialType,
                NameCode = NameCode,
                NameType = NameType,
                NameSize = NameSize,
                Geometry = ((Geometry)Geometry).ConvertToDto()
            };
        }

        #endregion

    }
}
