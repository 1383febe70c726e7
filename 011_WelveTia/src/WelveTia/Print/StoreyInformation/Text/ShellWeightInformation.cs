/*
 * Computes a shell's weight as density × size × 9.81, rounded with Round(1). Cover elements weigh
 * 0. A slab mark gets its density from the material service for its repository material and uses
 * area × thickness as volume. A fictitious shell multiplies its own Density by area only.
 */
using Common.ExtensionMethods;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Material;
using Domain.UnitOfWork;

namespace WelveTia.Print.StoreyInformation.Text
{
    public class ShellWeightInformation
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        
        public ShellWeightInformation(IUnitOfWork unitOfWork, IMaterialService materialService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
        }

        public double GetWeightShellElement(ISlabMark shell)
        {
            if (shell.Type == ElementType.Cover)
            {
                return 0;
            }
            
            double density = materialService.GetDensity(unitOfWork.MaterialRepository.Get(shell.Material));
            // Example: area 10 and thickness 0.2 give volume 2. With density 2500, the weight is
            // 2500 × 2 × 9.81 = 49050.
            double volume = shell.Geometry.Area() * shell.Thickness;
            return (density * volume *9.81).Round(1);
        }
        
        public double GetWeightShellElement(IFictitiousShellMark fictitiousShellMark)
        {
            if (fictitiousShellMark.Type == ElementType.Cover)
            {
                return 0;
            }
            
            // No thickness is applied here, so this Density is taken per unit of area.
            double density = fictitiousShellMark.Density;
            double area = fictitiousShellMark.Geometry.Area();
            return (density * area *9.81).Round(1);
        }
    }
}
