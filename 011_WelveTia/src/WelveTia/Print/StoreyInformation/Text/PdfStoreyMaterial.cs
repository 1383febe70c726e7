/*
 * Writes the characteristic concrete strength f_ck for the given shells. Each shell's material is
 * looked up in the repository, and shells whose material is not found are dropped. If every found
 * material shares one Guid, a single value is written; otherwise one value is written per
 * remaining shell.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Models;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using FluentPDF.File;

namespace WelveTia.Print.StoreyInformation.Text
{
    public class PdfStoreyMaterial
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        private readonly IPdfBuilder pdfBuilder;


        public PdfStoreyMaterial(IUnitOfWork unitOfWork, IMaterialService materialService, IPdfBuilder pdfBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.pdfBuilder = pdfBuilder;
        }

        public void CreateMaterialInformation(
            List<IElementDefinition<ISlabMark>> shellsWithMaterials)
        {
            var materials = GetMaterials(shellsWithMaterials);

            // Counts distinct materials by Guid only, not by reference or by strength.
            var distinctMaterials = materials.Select(x => x.Guid).Distinct().Count();
            // Zero means no shell's material was found, so nothing is written.
            if (distinctMaterials < 1)
            {
                return;
            }

            // Exactly one distinct Guid: a single f_ck entry is written, taken from the first
            // material.
            if (distinctMaterials < 2)
            {
                SingleMaterial(materials.First());
                return;
            }

            MultipleMaterials(materials);
        }

        private void SingleMaterial(IMaterial material)
        {
            pdfBuilder.Add
                .Text()
                .AppendMath("f")
                .AppendMathSubscript("ck")
                .AppendEqual()
                .Append(materialService.GetConcrete(material).CharacteristicCompressiveCylinderStrength)
                .Append(" MPa")
                .AddToDocumentHere();
        }

        /// <summary>
        /// Writes one entry per shell, not per distinct material, so a repeated material appears
        /// more than once. For example, shells with materials A, A and B produce three entries.
        /// </summary>
        private void MultipleMaterials(IReadOnlyList<IMaterial> materials)
        {
            var shells = materials.Count;
            var textBuilder = pdfBuilder.Add.Text();
            for (var index = 0; index < shells; index++)
            {
                textBuilder.AppendMath("f")
                    .AppendMathSubscript("ck")
                    .AppendEqual()
                    .Append(materialService.GetConcrete(materials[index]).CharacteristicCompressiveCylinderStrength)
                    .Append(" MPa");
                // A line break takes the place of the comma after index 4, 8, 12 and so on, so the
                // first line holds five entries and each later line four.
                if (index % 4 == 0 && 0 < index)
                {
                    textBuilder.AppendLine();
                    continue;
                }

                if ((shells - 1) != index)
                {
                    textBuilder.Append(", ");
                }
            }

            textBuilder.AddToDocumentHere();
        }

        /// <summary>
        /// Keeps input order and drops failed lookups, so once any lookup fails the indices no
        /// longer match the shell list.
        /// </summary>
        private List<IMaterial> GetMaterials(IEnumerable<IElementDefinition<ISlabMark>> shells) =>
            shells
                .Select(elementDefinition => unitOfWork.MaterialRepository.Get(elementDefinition.Mark.Material))
                .Where(material => material != null)
                .ToList();
    }
}
