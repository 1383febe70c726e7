/*
 * Turns a bar element definition into one flat row for an Excel table. Every bar gets its
 * identity, its mark type and its length. Beams, columns and trusses also get a material label and
 * start and end cross-section labels, read through a unit of work that is resolved from the IoC
 * container when the object is created. SetHeaders later writes localized captions over a table's
 * header row, in the same order as the seven public properties.
 */
using ClosedXML.Excel;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Interfaces.Geometry;
using Common.Language.Default;
using Common.Language.Mechanics;
using Common.Language.VariableNames;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Section;

namespace WelveTia.Excel.Geometry.Objects
{
    public class BarSizeExcel
    {
        public BarSizeExcel() { }
        /// <summary>
        /// Guid, name, type text and length are always filled. The three text fields below stay
        /// null unless the mark type is Beam, Column or Truss and the start section resolves to at
        /// most one section.
        /// </summary>
        public BarSizeExcel(IElementDefinition<IBarLocationMark> bar)
        {
            BarGuid = bar.Element.Guid;
            BarName = bar.Element.Name;
            Type = bar.Mark.Type.ToString();
            Length = bar.Mark.GetLength();

            if (bar.Mark.Type == ElementType.Beam || bar.Mark.Type == ElementType.Column || bar.Mark.Type == ElementType.Truss)
            {
                IElementDefinition<IBarMark> barDefinition = bar.CastElementDefinition<IBarMark>();
                // unitOfWork can be used here because C# runs field initializers before the
                // constructor body.
                List<Guid> startSectionPartGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(barDefinition.Mark.StartSection).ToList();
                List<Guid> endSectionPartGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(barDefinition.Mark.EndSection).ToList();
                List<ISection> sectionsStart = unitOfWork.SectionRepository.Get(startSectionPartGuids).ToList();

                // If the start section's parts map to two or more sections, the row keeps only the
                // four values set above.
                if (1 < sectionsStart.Count)
                {
                    return;
                }

                IMaterial sectionMaterial = bar.GetMaterial();

                // First() throws InvalidOperationException when the start or end section has no
                // parts, so an empty part list ends the constructor with an exception.
                ISection startSection = unitOfWork.SectionRepository.Get(startSectionPartGuids.First());
                ISection endSection = unitOfWork.SectionRepository.Get(endSectionPartGuids.First());

                MaterialType = string.Format("{0}, {1}", sectionMaterial.MaterialType, sectionMaterial.Name);
                StartSectionType = startSection.NameType + ", " + startSection.NameSize;
                EndSectionType = endSection.NameType + ", " + endSection.NameSize;
            }

        }

        public Guid BarGuid { get; set; }
        public string BarName { get; set; }
        public string Type { get; set; }
        public double Length { get; set; }
        public string MaterialType { get; set; }
        public string StartSectionType { get; set; }
        public string EndSectionType { get; set; }

        /// <summary>
        /// This runs for every instance, so even the parameterless instance that is created only to
        /// call SetHeaders asks the container for a unit of work.
        /// </summary>
        private readonly IUnitOfWork unitOfWork = Common.InversionOfControl.Base.IoC.Get<IUnitOfWork>();

        //Header
        public void SetHeaders(IXLTable table)
        {
            // Fills header cells 1 to 7 with one localized caption per public property, in
            // declared order. Adding or moving a property needs a matching cell here.
            var defaultLanguage = new DefaultLanguage();
            var elementTypesLanguage = new ElementTypesLanguage();
            var variableNamesLanguage = new VariableNamesLanguage();
            var mechanicsLanguage = new MechanicsLanguage();

            // - Texts.
            table.HeadersRow().Cell(1).Value = elementTypesLanguage.Element + " Guid";
            table.HeadersRow().Cell(2).Value = elementTypesLanguage.Element + " " + defaultLanguage.Name;
            table.HeadersRow().Cell(3).Value = defaultLanguage.Type.UppercaseFirst();
            table.HeadersRow().Cell(4).Value = variableNamesLanguage.Length;
            table.HeadersRow().Cell(5).Value = defaultLanguage.Material.UppercaseFirst();
            table.HeadersRow().Cell(6).Value = mechanicsLanguage.StartCrossSection.UppercaseFirst();
            table.HeadersRow().Cell(7).Value = mechanicsLanguage.EndCrossSection.UppercaseFirst();
        }
    }
}
